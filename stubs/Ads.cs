// Stand-ins for the ad SDKs (not rebuilt): AdMob, Heyzap, Chartboost and Unity Ads. Each call logs
// what it does, so a run shows it. A rewarded ad is watched to the end unless a test's own call
// sets another result.
using System;
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
	internal static T current;
	public static T instance => current ??= new T();
	public static T Instance => instance;
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public void Show() => Debug.Log("AdMob: banner shown");
	public void Hide() => Debug.Log("AdMob: banner hidden");
}

public class AndroidAdMobController
{
	string interstitialID;
	bool interstitialLoaded;
	public event Action OnInterstitialClosed;

	public void Init(string bannerID) => Debug.Log("AdMob: started with banner " + bannerID);
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) => new GoogleMobileAdBanner();
	public void SetInterstisialsUnitID(string id) => interstitialID = id;
	public void StartInterstitialAd() => Debug.Log("AdMob: interstitial unit " + interstitialID);

	public void LoadInterstitialAd()
	{
		interstitialLoaded = interstitialID != null;
		Debug.Log(interstitialLoaded ? "AdMob: interstitial loaded" : "AdMob: no interstitial unit to load");
	}

	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
		{
			Debug.Log("AdMob: no interstitial ready");
			return;
		}
		interstitialLoaded = false;
		Debug.Log("AdMob: interstitial shown");
		Engine.NextFrame(() => OnInterstitialClosed?.Invoke());
	}

	public void ShowRewardedVideo() => Debug.Log("AdMob: rewarded video shown");
	public void LoadRewardedVideo() => Debug.Log("AdMob: rewarded video loaded");
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 1;
		internal static bool started;

		public static void Start(string publisherID, int flags)
		{
			started = true;
			Debug.Log("Heyzap: started " + publisherID);
		}

		internal static void Reset()
		{
			started = false;
			HZIncentivizedAd.fetched = false;
			HZIncentivizedAd.nextState = "incentivized_result_complete";
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show() => Debug.Log(HeyzapAds.started ? "Heyzap: interstitial shown" : "Heyzap: not started");
		public static void Fetch() => Debug.Log("Heyzap: interstitial fetched");
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		internal static bool fetched;
		static AdDisplayListener listener;
		/// <summary>What the listener hears after the next shown ad; only a test sets another.</summary>
		public static string nextState = "incentivized_result_complete";

		public static bool IsAvailable() => fetched;
		public static void SetDisplayListener(AdDisplayListener adListener) => listener = adListener;

		// The video is ready on the next frame, as a real fetch completes later.
		public static void Fetch()
		{
			if (!HeyzapAds.started)
			{
				Debug.Log("Heyzap: not started");
				return;
			}
			Engine.NextFrame(() =>
			{
				fetched = true;
				Debug.Log("Heyzap: rewarded video fetched");
			});
		}

		public static void Show()
		{
			if (!fetched)
			{
				Debug.Log("Heyzap: no rewarded video ready");
				return;
			}
			fetched = false;
			Debug.Log("Heyzap: rewarded video shown");
			var state = nextState;
			Engine.NextFrame(() => listener?.Invoke(state, "default"));
		}
	}
}

namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static void showRewardedVideo(string location) => Debug.Log("Chartboost: rewarded video shown at " + location);
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string gameID;
		/// <summary>How the next shown ad ends; only a test sets another.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		public static void Initialize(string appID, bool testMode = false)
		{
			gameID = appID;
			Debug.Log("Unity Ads: started " + appID + (testMode ? " in test mode" : ""));
		}

		public static void Show() => Show("video", null);

		public static void Show(string zoneID, ShowOptions options)
		{
			var result = gameID == null ? ShowResult.Failed : nextResult;
			Debug.Log("Unity Ads: " + zoneID + " " + (gameID == null ? "not started" : "shown"));
			options?.resultCallback?.Invoke(result);
		}

		internal static void Reset()
		{
			gameID = null;
			nextResult = ShowResult.Finished;
		}
	}
}
