using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the scenes in build order, as Unity loads them from the scene files: the objects that the
/// scripts find or hold, with inspector-like values. Panels start inactive until shown; prefabs are
/// kept out of the scene.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenuScene", MainMenu);
		Engine.AddScene("MissionSelection", MissionSelection);
		Engine.AddScene("PlayScene", Play);
	}

	static GameObject Go(string name, Transform parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component => Go(name, parent, active).AddComponent<T>();

	static Text Label(string name, Transform parent) => Add<Text>(name, parent);

	static GameObject PopUpPrefab()
	{
		var popUp = Add<PopUp>("PopUp");
		popUp.title_txt = Label("Title", popUp.transform);
		popUp.message_txt = Label("Message", popUp.transform);
		popUp.button_txt = Label("Text", Add<Button>("Button", popUp.transform).transform);
		return Engine.Prefab(popUp.gameObject);
	}

	// Made before the scene's other scripts, so that AllAds.instance is set when they start.
	static Transform AdsAndCanvas(GameObject popUp)
	{
		var ads = Add<AllAds>("AllAds");
		ads.gameObject.tag = "Admob";
		ads.PopUp = popUp;
		ads.Parent = Go("Canvas");
		return ads.Parent.transform;
	}

	// The objects kept across loads are made once, at the first main menu.
	static void Kept()
	{
		if (Object.FindObjectOfType<GameController>() == null)
		{
			var game = Add<GameController>("GameController");
			game.soundController = game.gameObject.AddComponent<SoundController>();
			game.soundController.buttonClickSound = Add<AudioSource>("ButtonClick", game.transform);
			game.soundController.mainMenuMusic = Add<AudioSource>("MainMenuMusic", game.transform);
			game.gameObject.AddComponent<Fading>().fadeOutTexture = new Texture2D();
		}
		if (Object.FindObjectOfType<IntegrationManager>() == null)
		{
			var integration = Add<IntegrationManager>("IntegrationManager");
			integration.AdmobBannerID = "admob-banner-test";
			integration.AdmobInterstetialID = "admob-interstitial-test";
			integration.HeyzappID = "heyzap-test";
			integration.UnityAds = "unity-ads-test";
			integration.UnityTestAds = true;
			integration.StatusText = Label("Status", integration.transform);
			// A child of a kept object is kept too.
			Add<IAPs>("IAPs", integration.transform);
		}
		if (Object.FindObjectOfType<EconomyManager>() == null)
		{
			var economy = Add<EconomyManager>("EconomyManager");
			economy.economymanager = Enumerable.Range(1, 10).Select(level => new EconomyManager.Economy
			{
				Level = level,
				enemy = new[] { new EconomyManager.Enemy { EnemyName = "Police car", XP = 5, CountPerLevel = 2 + level } },
				Leveldesign = new EconomyManager.LevelDesign { Gold = 50 * level, Cash = 100 * level, LevelXP = 50 + 10 * level, KillXP = 30 }
			}).ToArray();
			economy.LevelXPThreshold = Enumerable.Range(0, 50).Select(xpLevel => 100 * xpLevel).ToArray();
			var popUp = Go("LevelPopUp", economy.transform, false).transform;
			economy.popup = new EconomyManager.PopUp
			{
				PopUpObject = popUp.gameObject,
				Coin = Label("Coin", popUp),
				Cash = Label("Cash", popUp),
				XP = Label("XP", popUp),
				Level = Label("Level", popUp),
				LevelBar = Label("LevelBar", popUp),
				XPBar = Label("XPBar", popUp),
				LevelNumber = Label("LevelNumber", popUp),
				Home = Add<Button>("Home", popUp),
				Replay = Add<Button>("Replay", popUp)
			};
		}
	}

	static void MainMenu()
	{
		Kept();
		var popUp = PopUpPrefab();
		var canvas = AdsAndCanvas(popUp);
		var cam = Go("Main Camera");
		var ui = canvas.gameObject.AddComponent<UIHandler>();
		ui.mainMenuPanel = Go("MainMenuPanel", canvas);
		ui.missionSelectionPanel = Go("MissionSelectionPanel", canvas, false);
		ui.backSpin = Go("SpinBackBtn", canvas, false);
		ui.backMoreGame = Go("MoreGamesBackBtn", canvas, false);

		var menu = canvas.gameObject.AddComponent<MainMenuUiController>();
		menu.ExitUI = Go("ExitDialog", canvas, false);
		menu.SettingsUI = Go("SettingsPanel", canvas, false);
		menu.StoreUI = Go("Store", canvas, false);
		menu.popUp = popUp;
		menu.SpinUI = Go("SpinPanel", canvas, false);
		menu.freeCashUI = Engine.Prefab(Go("FreeCashScreen"));
		menu.remove_ads_popup = Go("RemoveAdsPopUp", canvas, false);
		menu.exitBtn = Go("ExitBtn", canvas);
		menu.backBtn = Go("BackBtn", canvas, false);
		menu.MoreGamePanel = Go("MoreGamesPanel", canvas, false);

		var topBar = Add<TopBarUI>("TopBar", canvas);
		topBar.storeUI = menu.StoreUI;
		topBar.backBtn = Go("StoreBackBtn", canvas, false);
		topBar.cam = cam;
		topBar.totalCash_txt = Label("TotalCash", topBar.transform).gameObject;
		topBar.popUp = popUp;
		topBar.MoreGamesPanel = menu.MoreGamePanel;
		topBar.dailybonus = Go("DailyBonusPanel", canvas, false);
	}

	static void MissionSelection()
	{
		var canvas = AdsAndCanvas(PopUpPrefab());
		var levels = canvas.gameObject.AddComponent<LevelUIController>();
		// Each stage button holds its lock overlay.
		levels.stagesArray = Enumerable.Range(1, 10).Select(stage => Go("Lock", Add<Button>("Stage" + stage, canvas).transform)).ToArray();
		levels.loadingPanel = Go("LoadingPanel", canvas, false);
		levels.StoreUI = Go("Store", canvas, false);
	}

	static void Play()
	{
		var car = Add<PlayerController>("Car");
		// Turned on when a control mode is chosen.
		car.gameObject.AddComponent<RCCCarControllerV2>().enabled = false;
		car.weaponLauncher = new[] { Launcher("Gun", car, "Bullet"), Launcher("MissileLauncher", car, "Missile") };
		car.weaponLauncher[1].isFireMissile = true;

		var cam = Add<RCCCarCamera>("CarCamera");
		cam.gameObject.AddComponent<MotionBlur>().enabled = false;

		var level = Add<GameSceneController>("GameSceneController");
		level.targetsToKill = Enumerable.Range(1, 10).Select(l => 2 + l).ToArray();
		level.secondsToKill = Enumerable.Range(1, 10).Select(l => 50 + 10 * l).ToArray();

		var canvas = Go("Canvas").transform;
		var ui = canvas.gameObject.AddComponent<UIManager>();
		ui.rccCarCamera = cam;
		ui.TargetStatus_lbl = Label("TargetStatus", canvas);
		ui.timer_lbl = Label("Timer", canvas);
		ui.cashCollect_lbl = Label("CashCollected", canvas);
		ui.missileCount_txt = Label("MissileCount", canvas);
		ui.EndingMsg_txt = Label("EndingMsg", canvas);
		ui.CoinEffectPos = Go("CoinEffectPos", canvas);
		ui.coin_particle = Engine.Prefab(Go("CoinParticle"));
		ui.UIParent = canvas.gameObject;
		ui.pausePanel = Add<BaseUI>("PausePanel", canvas, false).gameObject;
		ui.LevelComppleteUI_Prefab = Engine.Prefab(Add<BaseUI>("LevelCompleteScreen").gameObject);
		ui.GameOverUI_Prefab = Engine.Prefab(Add<BaseUI>("GameOverScreen").gameObject);
		var controls = Add<CarControlSettings>("ControlPanel", canvas, false);
		controls.carControllerObj = car.GetComponent<RCCCarControllerV2>();
		ui.controlpanel = controls.gameObject;
	}

	static WeaponLauncher Launcher(string name, PlayerController car, string projectile)
	{
		var launcher = Add<WeaponLauncher>(name, car.transform);
		launcher.projectile = Engine.Prefab(Go(projectile));
		return launcher;
	}
}
