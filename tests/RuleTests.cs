/*
 * Checks the saved game rules with no screen in between: win and kill rewards with XP levelling,
 * mission unlocking with its cap, and the PlayerPrefs-backed sound, music, missile, cash and score
 * values. Stock setters add the given amount to the saved value and stop at zero.
 */
using UnityEngine;
using Xunit;

public class RuleTests : JobTest
{
	[Fact]
	public void Economy()
	{
		var economy = Find<EconomyManager>();
		var popup = economy.popup;
		Assert.Equal(1, economy.GetCurrentLevel());
		Assert.Equal(1, economy.GetCurrentXPLevel());

		economy.GameWon();
		Assert.True(popup.PopUpObject.activeSelf);
		// A first win at level 1 pays 50 coins, 100 cash and 90 XP.
		Assert.Equal(new[] { "50", "100", "90", "1", "1" }, new[] { popup.Coin.text, popup.Cash.text, popup.XP.text, popup.Level.text, popup.LevelNumber.text });
		popup.Home.onClick.Invoke();
		Assert.False(popup.PopUpObject.activeSelf);

		// A replay pays a quarter of the cash; 180 XP against a threshold of 100: one level up, 80 kept.
		economy.GameWon();
		Assert.Equal(new[] { "25", "2" }, new[] { popup.Cash.text, popup.Level.text });
		Assert.Equal(80, PlayerPrefs.GetInt("XP"));
		popup.Replay.onClick.Invoke();
		Assert.False(popup.PopUpObject.activeSelf);

		economy.OnButtonKill(1);
		// A kill at level 1 pays 25 and gives 15 XP.
		Assert.True(Logged("Kill Reward = 25"));
		Assert.Equal(15, economy.KillXP(1));
		economy.IncrementLevel();
		Assert.Equal(2, economy.GetCurrentLevel());
		economy.SetCurrentLevel(1);
		Assert.Equal(1, economy.GetCurrentLevel());
	}

	[Fact]
	public void LevelUnlocking()
	{
		var game = Singleton<GameController>.Instance;
		game.SelectedMission = 2;
		Assert.Equal(1, game.GetUnlockLevels());
		// Winning level 1 of mission 2 saves 2 as that mission's unlock count.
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
	public void SavedSettingsAndStock()
	{
		// Sound and music start on, and writing 1 turns each off.
		Assert.True(Constants.isSoundOn() && Constants.isMusicOn());
		Constants.setSound(1);
		Constants.setMusic(1);
		Assert.False(Constants.isSoundOn() || Constants.isMusicOn());

		Assert.Equal(3, Constants.GetTotalMissile());
		Constants.SetTotalMissile(-5);
		// Missile stock doesn't go below zero: 3 minus 5 saves 0. Cash works the same way: 100
		// minus 30 is 70, and minus 100 stops at 0.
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
