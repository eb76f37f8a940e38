/*
 * Checks the main menu and its top bar as a player meets them. The tests cover what opening the
 * menu starts, where each button leads, how watched or skipped reward videos change the saved
 * cash, and how purchases behave before and after billing connects. Each test starts from the menu
 * that the base constructor loaded, and later loads reopen it with whatever PlayerPrefs and
 * controller state the test has set.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : JobTest
{
	[Fact]
	public void MenuOpens()
	{
		Assert.True(Logged("AdMob: banner shown") && Logged("Sound: MainMenuMusic") && Logged("Analytics: Main Menu Screen"));
		Assert.Equal("0", Text("TotalCash"));
		Assert.True(Shown("MainMenuPanel") && !Shown("MissionSelectionPanel"));

		// Music off, cash saved, ads removed, back from a completed level.
		Constants.setMusic(1);
		Constants.SetTotalCash(250);
		PlayerPrefs.SetInt("removeads", 1);
		PlayerPrefs.SetInt("RemoveCounter", 2);
		// Coming back from a completed level opens the menu straight on mission selection, with a
		// back button in place of the exit button.
		Singleton<GameController>.Instance.cameFromLevelCompleted = 1;
		Engine.Logs.Clear();
		Load("MainMenuScene");
		// With music set off, the menu track isn't played, and with ads removed the remove-ads
		// popup stays hidden.
		Assert.False(Logged("Sound: MainMenuMusic") || Shown("RemoveAdsPopUp"));
		Assert.Equal("250", Text("TotalCash"));
		Assert.True(Shown("MissionSelectionPanel") && Shown("BackBtn") && !Shown("MainMenuPanel") && !Shown("ExitBtn"));
	}

	[Fact]
	public void Play()
	{
		var fading = Singleton<GameController>.Instance.GetComponent<Fading>();
		Find<MainMenuUiController>().Play();
		Assert.True(Logged("Sound: ButtonClick"));
		Wait(1);
		// After one second the fade has reached full alpha and the Fading component is disabled.
		Assert.True(fading.alpha == 1 && !fading.enabled);
		Assert.True(Shown("MissionSelectionPanel") && Shown("BackBtn") && !Shown("MainMenuPanel") && !Shown("ExitBtn"));
		Assert.True(Logged("Analytics: Play Button,Click,True"));
	}

	[Fact]
	public void Spin()
	{
		var menu = Find<MainMenuUiController>();
		menu.SpinPressed();
		Wait(1);
		Assert.True(Shown("SpinPanel") && Shown("SpinBackBtn"));
		menu.SpinCrossPressed();
		Assert.False(Shown("SpinPanel") || Shown("SpinBackBtn"));
	}

	[Fact]
	public void Settings()
	{
		Find<MainMenuUiController>().settingPressed();
		Wait(1);
		// Opening settings also shows an interstitial and a rewarded video.
		Assert.True(Logged("AdMob: interstitial shown") && Logged("Chartboost: rewarded video shown at Default"));
		Assert.True(Shown("SettingsPanel") && Logged("Analytics: Settings Button,Click,True"));
	}

	[Fact]
	public void Exit()
	{
		Find<MainMenuUiController>().CrossPressed();
		Wait(1);
		Assert.True(Shown("ExitDialog") && Logged("Unity Ads: video shown") && Logged("Analytics: Exit Button,Click,True"));
	}

	[Fact]
	public void MoreGames()
	{
		Find<MainMenuUiController>().OpenMoreGamePanel();
		Assert.True(Shown("MoreGamesPanel"));
		var topBar = Find<TopBarUI>();
		// The top bar's button adds a back button; exiting hides both and shows an interstitial.
		topBar.MoreGames();
		Assert.True(Shown("MoreGamesBackBtn"));
		topBar.ExitMoreGamePanel();
		Assert.False(Shown("MoreGamesPanel") || Shown("MoreGamesBackBtn"));
		Assert.True(Logged("AdMob: interstitial shown"));
	}

	[Fact]
	public void FreeCash()
	{
		Find<MainMenuUiController>().FreeCashPressed();
		// The free-cash screen is created as a child of the Store object.
		Assert.Equal("Store", ParentOf("FreeCashScreen(Clone)"));
	}

	[Fact]
	public void RemoveAdsLater()
	{
		// Counting the constructor's load, the popup is absent on the second and fourth loads and
		// shown on the third and fifth, so Later only hides it for the current visit.
		Load("MainMenuScene");
		Assert.False(Shown("RemoveAdsPopUp"));
		Load("MainMenuScene");
		Assert.True(Shown("RemoveAdsPopUp"));
		Find<MainMenuUiController>().LaterBtnclicked();
		Assert.False(Shown("RemoveAdsPopUp"));
		Load("MainMenuScene");
		Assert.False(Shown("RemoveAdsPopUp"));
		Load("MainMenuScene");
		Assert.True(Shown("RemoveAdsPopUp"));
	}

	[Fact]
	public void Store()
	{
		Constants.setSound(1);
		Find<TopBarUI>().StoreBtnPressed();
		Assert.True(Shown("Store") && Shown("StoreBackBtn") && !Shown("Main Camera"));
		// Sound was set off with 1, so the store button plays no click.
		Assert.False(Logged("Sound: ButtonClick"));
	}

	[Fact]
	public void DailyBonus()
	{
		Find<TopBarUI>().dailyBonus();
		Assert.True(Shown("DailyBonusPanel"));
	}

	[Fact]
	public void RateUs()
	{
		Find<TopBarUI>().RateUs();
		Assert.True(Logged("Open URL https://play.google.com/store/apps/details?id=com.example.carchase"));
	}

	[Fact]
	public void WatchVideoForCash()
	{
		Find<TopBarUI>().WatchVideo();
		// The same single popup first offers the video and then, once its button plays it, shows
		// the reward: 0 plus 100 cash, both shown and saved.
		Assert.Equal("Watch Video", Text("Title"));
		Find<PopUp>().ButtonClicked();
		Assert.Equal(1, Count("PopUp(Clone)"));
		Assert.Equal("Congratulation", Text("Title"));
		Assert.Equal("100", Text("TotalCash"));
		Assert.Equal(100, Constants.GetTotalCash());
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "Your Skipped")]
	[InlineData(ShowResult.Failed, "Check Your Connection")]
	public void VideoNotWatched(ShowResult result, string message)
	{
		// Advertisement.nextResult chooses how the next video ends; each unfinished result leaves
		// cash at 0 and shows its own message.
		Advertisement.nextResult = result;
		Find<TopBarUI>().WatchVideo();
		Find<PopUp>().ButtonClicked();
		Assert.Equal("Sorry!", Text("Title"));
		Assert.Equal(message, Text("Message"));
		Assert.Equal("0", Text("TotalCash"));
	}

	[Fact]
	public void HeyzapRewarded()
	{
		Program.Frame();
		var ads = Find<AllAds>();
		ads.IncentivizedHeyApp();
		// The next video is still being fetched.
		ads.IncentivizedHeyApp();
		// The second call only updates Status; one frame later the first video completes and pays
		// 100.
		Assert.Equal("hz not initialise", Text("Status"));
		Program.Frame();
		Assert.Equal("HZ Complete", Text("Status"));
		Assert.Equal("Congratulation", Text("Title"));
		Assert.Equal("100", Text("TotalCash"));

		// An incomplete result shows the sorry popup and pays nothing, so cash stays at 100.
		HZIncentivizedAd.nextState = "incentivized_result_incomplete";
		ads.IncentivizedHeyApp();
		Program.Frame();
		Assert.Equal("Sorry!", Text("Title"));
		Assert.Equal("100", Text("TotalCash"));
	}

	[Fact]
	public void Ads()
	{
		// Loading the menu is enough to start every ad network with its configured ID.
		Assert.True(Logged("AdMob: started with banner admob-banner-test") && Logged("AdMob: interstitial loaded"));
		Assert.True(Logged("Heyzap: started heyzap-test") && Logged("Unity Ads: started unity-ads-test in test mode"));
		var ads = Find<AllAds>();
		ads.HideBanner();
		ads.ShowAdmobInterstetials();
		ads.ShowHeyzAppInterstetials();
		ads.ShowUnityVideo();
		ads.ShowHeyzAppVideo();
		ads.ShowAdmobRewardedVideo();
		foreach (var line in new[] { "AdMob: banner hidden", "AdMob: interstitial shown", "Heyzap: interstitial shown", "Unity Ads: video shown", "AdMob: rewarded video shown" })
			Assert.Contains(line, Engine.Logs);

		// Without their IDs, the interstitial, Heyzap and test-mode Unity Ads don't start.
		var ids = IntegrationManager.Instance;
		ids.AdmobInterstetialID = ids.HeyzappID = ids.UnityAds = string.Empty;
		Engine.Logs.Clear();
		Load("MainMenuScene");
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("AdMob: interstitial unit") || l.StartsWith("Heyzap: started") || l.StartsWith("Unity Ads: started"));
		Assert.True(Logged("AdMob: banner shown"));
	}

	[Fact]
	public void Purchases()
	{
		var topBar = Find<TopBarUI>();
		// Billing connects on the next frame; nothing is asked before.
		topBar.PurchaseNonConsumable("remove_ads");
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Billing: remove_ads"));
		Program.Frame();
		topBar.PurchaseNonConsumable("remove_ads");
		var iaps = Find<IAPs>();
		iaps.Purchase_Consumable("coins");
		// No product is in the inventory yet, so both purchases report not paid and removeads
		// stays 0.
		Assert.True(Logged("Billing: remove_ads not paid") && Logged("Billing: coins not paid"));
		Assert.Equal(0, PlayerPrefs.GetInt("removeads"));

		// Once coins are in the inventory, buying them consumes them, so they are no longer owned.
		AndroidInAppPurchaseManager.Client.Inventory.Add("coins");
		iaps.Purchase_Consumable("coins");
		Assert.True(Logged("Billing: coins consumed"));
		Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("coins"));
	}
}
