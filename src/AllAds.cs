/*
 * Starts several ad SDKs using settings read from IntegrationManager.Instance, and exposes show
 * methods for banners, interstitials and rewarded videos. Start runs the setup steps in order and
 * ends by showing the banner that AdMob setup may have created. Most steps are skipped when their
 * ID is empty. The AdMob banner is kept in a field so ShowBanner and HideBanner can act on it
 * later. Rewarded callbacks from Heyzap and Unity Ads open a copy of the PopUp prefab under
 * Parent. A finished view grants 100 cash and refreshes the first TopBarUI found.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AllAds : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run, and any instance that
	/// starts later overwrites it.
	/// </summary>
	public static AllAds instance;
    /// <summary>
    /// Null until StartAdmob creates it, which happens only when a banner ID is set; ShowBanner and
    /// HideBanner check for null before using it.
    /// </summary>
    GoogleMobileAdBanner banner;
    /// <summary>
    /// Prefab copied once for each reward result message; each copy is attached under Parent.
    /// </summary>
    public GameObject PopUp;
    public GameObject Parent;
    // Use this for initialization
    void Start()
    {
        instance = this;
        StartAdmob();
        StartHeyzApp();
        StartAnalytics();
        StartUnityAds();
        // Must come after StartAdmob, which creates the banner; called earlier, banner would still
        // be null and nothing would show.
        ShowBanner();
    }

    public void StartAdmob()
    {
        // An empty banner ID skips both Init and banner creation, leaving banner null.
        if (IntegrationManager.Instance.AdmobBannerID != string.Empty)
        {
            SA_Singleton<AndroidAdMobController>.instance.Init(IntegrationManager.Instance.AdmobBannerID);
            banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerLeft, GADBannerSize.SMART_BANNER);

        }
        if (IntegrationManager.Instance.AdmobInterstetialID != string.Empty)
        {
            SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(IntegrationManager.Instance.AdmobInterstetialID);
            SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
            SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
        }

        // Registered even when no interstitial ID is set, and once more on each call to
        // StartAdmob. After each close, the handler requests the next interstitial.
        SA_Singleton<AndroidAdMobController>.Instance.OnInterstitialClosed += LoadInterstitialAd;
    }

     void LoadInterstitialAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }

   public void StartHeyzApp()
    {

        if (IntegrationManager.Instance.HeyzappID != string.Empty)
        {
            Heyzap.HeyzapAds.Start(IntegrationManager.Instance.HeyzappID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);


            // Requests both an interstitial and an incentivized ad right after start, so the show
            // methods can have one ready.
            HeyzappFetch();
        }
    }

    public void StartAnalytics()
    {

    }
    
    public void LogEvents()
    {

    }

    

   public void StartUnityAds()
    {
        // In test mode the SDK starts only when the ID is not empty, with the test flag set.
        // Otherwise it starts in normal mode with the configured ID as it is.
        if (IntegrationManager.Instance.UnityTestAds)
        {
            if (IntegrationManager.Instance.UnityAds != string.Empty)
            {
                Advertisement.Initialize(IntegrationManager.Instance.UnityAds, true);
            }
        }
        else
        {
            Advertisement.Initialize(IntegrationManager.Instance.UnityAds);
        }

    }
    public void ShowBanner()
    {
        if (banner != null)
        {
            banner.Show();
        }
    }

    public void HideBanner()
    {
        if (banner != null)
        {
            banner.Hide();
        }
    }
    


    public void ShowAdmobInterstetials()
    {

        SA_Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
        // Loads the next interstitial right after showing, so a later call can have one ready.
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }

    public void ShowAdmobRewardedVideo()
    {
        SA_Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
        // Requests the next rewarded video right after showing this one.
        SA_Singleton<AndroidAdMobController>.instance.LoadRewardedVideo();
    }

    

    public void ShowUnityVideo()
    {
        Advertisement.Show();
    }

    public void ShowUnityRewardedVideo()
    {
        // Same parameterless call as ShowUnityVideo, which plays the default placement.
        Advertisement.Show();
    }


    public void HeyzappFetch()
    {
        Heyzap.HZInterstitialAd.Fetch();
        Heyzap.HZIncentivizedAd.Fetch();

    }

    public void ShowHeyzAppInterstetials()
    {
        Heyzap.HZInterstitialAd.Show();
    }

    public void ShowHeyzAppVideo()
    {
        print("hz sagger");
        // Same Heyzap interstitial call as ShowHeyzAppInterstetials.
        Heyzap.HZInterstitialAd.Show();
    }

       


    public void ShowHeyzAppRewardsVideo()
    {
        Heyzap.HZIncentivizedAd.Show();
    }

    public void LogAnalytics()
    {
    }


    public void IncentivizedHeyApp()
    {
        // Shows an ad only when an incentivized ad is ready; otherwise it only updates the status
        // text.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {

            Heyzap.HZIncentivizedAd.Show();

            // Matches on the state string. A failed fetch shows a connection message, a completed
            // view grants 100 cash and refreshes the cash display, and an incomplete view shows a
            // skipped message. Other states are ignored.
            Heyzap.HZIncentivizedAd.AdDisplayListener adListener =
    delegate (string adState, string adTag)
    {
        if (adState.Equals("fetched_failed"))
        {
            IntegrationManager.Instance.StatusTextChange("HZ FAiled");
            GameObject go = Instantiate(PopUp);
            go.GetComponent<PopUp>().setPopUp("Sorry!", "Check Your Connection", "Ok","ok");
            go.transform.SetParent(Parent.transform, false);

        }

        if (adState.Equals("incentivized_result_complete"))
        {
            IntegrationManager.Instance.StatusTextChange("HZ Complete");
            GameObject go = Instantiate(PopUp);
            go.GetComponent<PopUp>().setPopUp("Congratulation", "You Earn 100 cash", "Ok", "ok");
            go.transform.SetParent(Parent.transform, false);
            Constants.SetTotalCash(100);
            FindObjectOfType<TopBarUI>().TotalCashUI();

        }
                if (adState.Equals("incentivized_result_incomplete"))
                {
                    IntegrationManager.Instance.StatusTextChange("HZ incomplete");
                    GameObject go = Instantiate(PopUp);
                    go.GetComponent<PopUp>().setPopUp("Sorry!", "Your Skipped", "Ok", "ok");
                    go.transform.SetParent(Parent.transform, false);
                }
    };

            Heyzap.HZIncentivizedAd.SetDisplayListener(adListener);
        }
        else
        {
            
            IntegrationManager.Instance.StatusTextChange("hz not initialise");
        }
        // Runs in both branches, requesting another incentivized ad for the next call.
        Heyzap.HZIncentivizedAd.Fetch();

    }


    public void showUnityAdRewarded() {
        // Plays the rewardedVideoZone placement; the callback compares the result's enum name as a
        // string against Finished, Skipped and Failed.
        Advertisement.Show("rewardedVideoZone", new ShowOptions
        {
            resultCallback = result =>
            {
                if (result.ToString() == "Finished")
                {

                    IntegrationManager.Instance.StatusTextChange("U Finish");
                    GameObject go = Instantiate(PopUp);
                    go.GetComponent<PopUp>().setPopUp("Congratulation", "You Earn 100 cash", "Ok", "ok");
                    // SetParent with false keeps the popup's local layout instead of its world
                    // position under the new parent.
                    go.transform.SetParent(Parent.transform, false);
                    Constants.SetTotalCash(100);
                    // Refreshes the first TopBarUI found; this throws if the scene has none.
                    FindObjectOfType<TopBarUI>().TotalCashUI();

                }

                if (result.ToString() == "Skipped")
                {
                    IntegrationManager.Instance.StatusTextChange("U skip");
                    GameObject go = Instantiate(PopUp);
                    go.GetComponent<PopUp>().setPopUp("Sorry!", "Your Skipped", "Ok", "ok");
                    go.transform.SetParent(Parent.transform, false);

                }

                if (result.ToString() == "Failed")
                {
                    IntegrationManager.Instance.StatusTextChange("U Fail");
                    GameObject go = Instantiate(PopUp);
                    go.GetComponent<PopUp>().setPopUp("Sorry!", "Check Your Connection", "Ok", "ok");
                    go.transform.SetParent(Parent.transform, false);
                }



            }
        });
    }
}
