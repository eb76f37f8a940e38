/*
 * Main menu controller: it counts menu starts to decide when to show a remove-ads prompt, starts
 * the banner, menu music and screen logging, and sends its buttons through one coroutine. Each
 * routed button plays a click and waits 0.2 s; ids 0, 1, 7 and 8 then fade the screen through the
 * Fading component on the sound controller before opening mission selection, the spin panel, the
 * exit panel or settings. Panel switches use references held by UIHandler, found in Start. A
 * return after a completed level skips straight to mission selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainMenuUiController : MonoBehaviour {

	public GameObject ExitUI;
	public GameObject SettingsUI;
	public GameObject StoreUI;
	public GameObject popUp;

    public GameObject SpinUI;

    public GameObject freeCashUI;

    public GameObject remove_ads_popup;

    UIHandler uiHandler;


    public GameObject exitBtn;
    public GameObject backBtn;
    public GameObject MoreGamePanel;

    /// <summary>
    /// Static, so a value set by LaterBtnclicked lasts for the rest of the session across scene
    /// loads but resets when the app restarts.
    /// </summary>
    static int removeads_popupcounter = 3;
    void Start()
    {
        // RemoveCounter grows by one on each start of this menu.
        PlayerPrefs.SetInt("RemoveCounter", PlayerPrefs.GetInt("RemoveCounter") + 1);
        // The prompt shows only when ads are not removed and the counter equals the threshold
        // exactly: on the third menu start by default, or the fifth if Later was pressed earlier
        // in the session.
        if (PlayerPrefs.GetInt("removeads", 0) == 1)
        {
            
        }
        else if (PlayerPrefs.GetInt("RemoveCounter") == removeads_popupcounter )
        {
            remove_ads_popup.SetActive(true);
            print("Show  Remove Ads Popup");

        }
       

        
        print("remove ads :" + PlayerPrefs.GetInt("removeads"));
        uiHandler = FindObjectOfType<UIHandler>();
        IntegrationManager.Instance.ShowBanner();
		Singleton<GameController>.Instance.soundController.PlayMainMenuMusic();
		
		IntegrationManager.Instance.LogScreen("Main Menu Screen");

		// UIManager.GameCompleted sets this to 1 and UIManager.Start resets it to 0, so only a
		// return after a win opens mission selection directly.
		if (Singleton<GameController>.Instance.cameFromLevelCompleted == 1)
        {
            uiHandler.mainMenuPanel.SetActive(false);
            uiHandler.missionSelectionPanel.SetActive(true);
            exitBtn.SetActive(false);
            backBtn.SetActive(true);

        }
    }

    public void Play()
    {
        StartCoroutine(waitforSound(0));
    }

    public void OpenMoreGamePanel()
    {
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
        MoreGamePanel.SetActive(true);
    }
    public void FreeCashPressed()
    {
        GameObject go = Instantiate(freeCashUI);
        // Parented under the store panel without keeping world position, so it lays out by the
        // panel's RectTransform.
        go.transform.SetParent(StoreUI.gameObject.transform, false);


    }


	public void settingPressed()
	{
        StartCoroutine(waitforSound(8));
		IntegrationManager.Instance.ShowStaticAd("Admob");
	}
    public void LaterBtnclicked()
    {
        remove_ads_popup.SetActive(false);
        // Moves the next prompt to counter value 5.
        removeads_popupcounter = 5;
    }

	public void CrossPressed()
	{
		StartCoroutine(waitforSound(7));
	}

    public void SpinCrossPressed()
    {
        SpinUI.SetActive(false);
        uiHandler.backSpin.SetActive(false);
    }

	public void SpinPressed()
	{
        StartCoroutine(waitforSound(1));
	}
	
	IEnumerator waitforSound(int id)
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		yield return new WaitForSeconds(0.2f);
		
		// Each fading branch resets alpha to 0, waits for the duration BeginFade(1) returns and
		// disables the component again before the panel opens.
		if(id==0)
		{
			
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			
			uiHandler.mainMenuPanel.SetActive(false);
			uiHandler.missionSelectionPanel.SetActive(true);
            exitBtn.SetActive(false);
            backBtn.SetActive(true);

			IntegrationManager.Instance.LogEvent("Play Button,Click,True");
		}

        else if (id == 1)
        {

            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
            float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
            yield return new WaitForSeconds(fadeTime);
            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;



            SpinUI.SetActive(true);
            uiHandler.backSpin.SetActive(true);
            IntegrationManager.Instance.LogEvent("Play Button,Click,True");
        }


        else if(id==7)
		{
			
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			
			
			ExitUI.SetActive(true);
			
			IntegrationManager.Instance.ShowVideoAds("Unity");
			IntegrationManager.Instance.LogEvent("Exit Button,Click,True");
		}
        else if (id == 8)
        {
			
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

            IntegrationManager.Instance.ShowChartBoost_RewardedVideo();

            SettingsUI.SetActive(true);
            IntegrationManager.Instance.LogEvent("Settings Button,Click,True");
        }

    }
}
