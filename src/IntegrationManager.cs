using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// Holds the ad IDs and hands ad, analytics and purchase calls on to AllAds, Chartboost, Analytics
/// and IAPs. The IDs start empty, as Unity's saved strings do, so AllAds skips a network without one.
/// </summary>
public class IntegrationManager : Singleton<IntegrationManager>
{
	public string AdmobBannerID = string.Empty;
	public string AdmobInterstetialID = string.Empty;
	public string HeyzappID = string.Empty;
	public string UnityAds = string.Empty;
	public bool UnityTestAds;
	public Text StatusText;

	public void StatusTextChange(string status)
	{
		StatusText.text = status;
	}

	public void ShowBanner()
	{
		AllAds.instance.ShowBanner();
	}

	// "Admob" or "Heyzap" interstitial.
	public void ShowStaticAd(string network)
	{
		if (network == "Admob")
		{
			AllAds.instance.ShowAdmobInterstetials();
		}
		else if (network == "Heyzap")
		{
			AllAds.instance.ShowHeyzAppInterstetials();
		}
	}

	// "Unity" or "Heyzap" video.
	public void ShowVideoAds(string network)
	{
		if (network == "Unity")
		{
			AllAds.instance.ShowUnityVideo();
		}
		else if (network == "Heyzap")
		{
			AllAds.instance.ShowHeyzAppVideo();
		}
	}

	public void ShowChartBoost_RewardedVideo()
	{
		ChartboostSDK.Chartboost.showRewardedVideo("Default");
	}

	public void LogEvent(string eventName)
	{
		Analytics.CustomEvent(eventName);
	}

	public void LogScreen(string screenName)
	{
		Analytics.CustomEvent(screenName);
	}

	public void PurchaseNonConsumable(string InAppID)
	{
		IAPs.Instance.Purchase_NonConsumable(InAppID);
	}
}
