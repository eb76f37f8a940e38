/*
 * Level selection screen: Start reads the unlocked count for the selected mission and enables that
 * many stage buttons. Play stores the chosen level, hides the banner, shows the loading panel and
 * loads the play scene after a click sound. Back and Escape return to mission selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelUIController : MonoBehaviour {

    public GameObject[] stagesArray;
	public GameObject loadingPanel;
	public GameObject StoreUI;
    /// <summary>
    /// The saved count for the selected mission, read in Start; that many stage buttons are enabled.
    /// </summary>
    int unlockedLevels = 1;

	void Start () {

        unlockedLevels = Singleton<GameController>.Instance.GetUnlockLevels();
        StartCoroutine(InstantiateStages());
        print("uk : Level Selection");



	}
	
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
        }
	}

    IEnumerator InstantiateStages()
    {
        Debug.Log("unlocked stages " + unlockedLevels);

        // With 3 unlocked and 10 stages, indices 0-2 hide their object and make their parent's
        // Button interactable; the rest show the object and disable the button. Each stage object
        // needs a Button on its parent.
        for (int i = 0; i < stagesArray.Length; i++)
        {
            if (i < unlockedLevels)
            {
                stagesArray[i].SetActive(false);
                stagesArray[i].transform.parent.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            else
            {
                stagesArray[i].SetActive(true);
                stagesArray[i].transform.parent.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }

        yield return new WaitForSeconds(0.2f);

    }

   

    
	

    public void Play(int level)
    {
		Singleton<GameController>.Instance.SelectedLevel = level;
		
		GameObject _object = GameObject.FindGameObjectWithTag("Admob");
		
		if (_object != null)
		{
			_object.SendMessage("HideBanner");
		}

        // The scene loads 0.08 s later, so the loading panel is visible in the meantime.
        StartCoroutine(waitforSound(2));
		loadingPanel.SetActive(true);
    }

	IEnumerator waitforSound(int id)
	{
		
		if (Constants.isSoundOn())
		{
			
			if (Singleton<GameController>.Instance.soundController  != null)
			{
				Singleton<GameController>.Instance.soundController.ButtonClick();
			}
		}
		
		yield return new WaitForSeconds( 0.08f);
		// Id 1 loads mission selection, 2 the play scene and 3 the main menu; any other id only
		// plays the click.
		if(id==1)
		{
			
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();

		}
		else if(id==2)
		{
			
			Application.LoadLevel("PlayScene");
			Resources.UnloadUnusedAssets();
		}
		else if(id==3)
		{
			
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
		}
	}


    public void BackClicked ()
	{
		StartCoroutine(waitforSound(1));
    }
}
