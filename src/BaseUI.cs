/*
 * Pause-screen buttons: each plays the button click when sound is on and a sound controller
 * exists, and sets Time.timeScale back to 1. Replay then reloads the current scene, Home loads the
 * main menu and Resume hides this panel; the two scene changes also request a static ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseUI : MonoBehaviour {

    #region OnClickFuntions



    public void Replay()
    {
        if (Constants.isSoundOn())
        {
            if (Singleton<GameController>.Instance.soundController != null)
            {
                Singleton<GameController>.Instance.soundController.ButtonClick();
            }
        }

        // Pause and end screens stop time, and the scale survives a scene load, so it must be 1
        // before the reload or the new scene starts frozen.
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
		AdsCalling()	;

    }

    public void Home()
    {
        if (Constants.isSoundOn())
        {
            if (Singleton<GameController>.Instance.soundController != null)
            {
                Singleton<GameController>.Instance.soundController.ButtonClick();
            }
        }
        Time.timeScale = 1.0f;
        Application.LoadLevel("MainMenuScene");
		AdsCalling()	;
    }

    public void Resume()
    {
        if (Constants.isSoundOn())
        {
            if (Singleton<GameController>.Instance.soundController != null)
            {
                Singleton<GameController>.Instance.soundController.ButtonClick();
            }
        }
        Time.timeScale = 1.0f;
		// Hiding the panel closes the pause screen; PauseBtnPressed shows it again.
		gameObject.SetActive(false);
    }

	#endregion
	#region AdsCalling
	public void AdsCalling()
	{
		
		if(IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.ShowStaticAd("Admob");
		}
	}
	#endregion
}
