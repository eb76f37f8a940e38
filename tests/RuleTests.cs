using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EconomyManager;

public class RuleTests : EngineTest
{
	static Text Label() => new GameObject().AddComponent<Text>();

	[Fact]
	public void J29_Economy()
	{
		var go = new GameObject("EconomyManager");
		var economy = go.AddComponent<EconomyManager>();
		var design = new LevelDesign { Gold = 50, Cash = 100, LevelXP = 80, KillXP = 40 };
		economy.economymanager = new[] { new Economy { Level = 1, Leveldesign = design, enemy = new[] { new Enemy { XP = 5, CountPerLevel = 4 }, new Enemy { XP = 10, CountPerLevel = 2 } } } };
		economy.LevelXPThreshold = new[] { 0, 100, 200 };
		var popup = economy.popup = new EconomyManager.PopUp { PopUpObject = new GameObject("PopUp") };
		popup.PopUpObject.SetActive(false);
		popup.Coin = Label(); popup.Cash = Label(); popup.XP = Label(); popup.Level = Label();
		popup.LevelBar = Label(); popup.XPBar = Label(); popup.LevelNumber = Label();
		popup.Home = go.AddComponent<Button>();
		popup.Replay = new GameObject().AddComponent<Button>();
		Engine.Step();
		Assert.Equal(1, economy.GetCurrentLevel());
		Assert.Equal(1, economy.GetCurrentXPLevel());

		// 120 XP against a threshold of 100: one level up, 20 kept.
		economy.GameWon();
		Assert.True(popup.PopUpObject.activeSelf);
		Assert.Equal(new[] { "50", "100", "120", "2", "1" }, new[] { popup.Coin.text, popup.Cash.text, popup.XP.text, popup.Level.text, popup.LevelNumber.text });
		Assert.Equal(20, PlayerPrefs.GetInt("XP"));
		popup.Home.onClick.Invoke();
		Assert.False(popup.PopUpObject.activeSelf);

		// A replay pays a quarter of the cash.
		economy.GameWon();
		Assert.Equal("25", popup.Cash.text);
		popup.Replay.onClick.Invoke();
		Assert.False(popup.PopUpObject.activeSelf);

		Assert.Equal(40, economy.KillXP(1));
		economy.IncrementLevel();
		Assert.Equal(2, economy.GetCurrentLevel());
		economy.SetCurrentLevel(1);
		Assert.Equal(1, economy.GetCurrentLevel());
	}

	[Fact]
	public void J30_LevelUnlocking()
	{
		var game = Singleton<GameController>.Instance;
		game.SelectedMission = 2;
		Assert.Equal(1, game.GetUnlockLevels());
		game.SetUnlockLevels();
		Assert.Equal(2, PlayerPrefs.GetInt("2_"));
		Assert.Equal(1, PlayerPrefs.GetInt("1_", 1));

		// An older level unlocks nothing.
		game.SetUnlockLevels();
		Assert.Equal(2, game.GetUnlockLevels());

		// No more than 10.
		PlayerPrefs.SetInt("2_", 10);
		game.SelectedLevel = 10;
		game.SetUnlockLevels();
		Assert.Equal(10, game.GetUnlockLevels());

		game.MissionUnLock();
		Assert.Equal(0, PlayerPrefs.GetInt("Mission_2", -1));
	}

	[Fact]
	public void J31_SavedSettingsAndStock()
	{
		Assert.True(Constants.isSoundOn() && Constants.isMusicOn());
		Constants.setSound(1);
		Constants.setMusic(1);
		Assert.False(Constants.isSoundOn() || Constants.isMusicOn());

		Assert.Equal(3, Constants.GetTotalMissile());
		Constants.SetTotalMissile(-5);
		Assert.Equal(0, Constants.GetTotalMissile());

		Constants.SetTotalCash(100);
		Constants.SetTotalCash(-30);
		Assert.Equal(70, Constants.GetTotalCash());
		Constants.SetTotalCash(-100);
		Assert.Equal(0, Constants.GetTotalCash());

		Constants.SetTotalScore(-50);
		Assert.Equal(0, Constants.GetTotalScore());

		// Score and cash are saved apart.
		Constants.SetTotalScore(40);
		Constants.SetTotalCash(100);
		Assert.Equal(40, Constants.GetTotalScore());
		Assert.Equal(100, Constants.GetTotalCash());
	}
}
