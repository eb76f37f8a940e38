/*
 * Top bar buttons on the menu: each button plays the click when a sound controller exists, then
 * opens the store, the more-games panel with its back button, a watch-video popup or an external
 * rating page. The daily bonus button only opens its panel, and the purchase button forwards an
 * ID. The cash label is filled in Start from the saved total.
 */
using UnityEngine;

public class TopBarUI : MonoBehaviour
{
    public GameObject storeUI;
    public GameObject backBtn;
    public GameObject cam;

    public GameObject totalCash_txt;

    public GameObject popUp;

    public GameObject MoreGamesPanel;

    public GameObject dailybonus;

    UIHandler    uiHandler;
    void Start()
    {
        TotalCashUI();
        uiHandler = FindObjectOfType<UIHandler>();
    }

	public void StoreBtnPressed()
	{

		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}


		storeUI.SetActive(true);

        backBtn.SetActive(true);
        cam.SetActive(false);
		
	}

	public void TotalCashUI()
	{
        // Shows the saved total at the moment of the call; it does not follow later cash changes
        // by itself.
        totalCash_txt.GetComponent<UnityEngine.UI.Text>().text = Constants.GetTotalCash().ToString();
	}

    public void MoreGames()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }


        MoreGamesPanel.SetActive(true);
        // The back button lives on UIHandler, found in Start, so Start must have run first.
        uiHandler.backMoreGame.SetActive(true);
    }


    public void dailyBonus()
    {
        dailybonus.SetActive(true);
    }
    public void RateUs()
    {
		
			if (Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.ButtonClick();
			}
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carchase");
    }

    public void ExitMoreGamePanel()
    {
		
			if (Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.ButtonClick();
			}
		

        MoreGamesPanel.SetActive(false);
        uiHandler.backMoreGame.SetActive(false);
        IntegrationManager.Instance.ShowStaticAd("Admob");
    }
    public void WatchVideo()
    {
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
        // The popup is built from the prefab and given a title, message, button text and the
        // action key "watch_video". It is parented without keeping world position, so it sits in
        // this bar's layout.
        GameObject popUps = Instantiate(popUp);
        popUps.GetComponent<PopUp>().setPopUp("Watch Video", "Watch Video to get Cash.", "Watch Video", "watch_video");
        popUps.transform.SetParent(gameObject.transform, false);
        IntegrationManager.Instance.LogEvent("WatchVideo Button,Click,True");

    }

    public void PurchaseNonConsumable(string InAppID)
    {
        print("remove ads :" + PlayerPrefs.GetInt("removeads"));
        IntegrationManager.Instance.PurchaseNonConsumable(InAppID);
    }
}
