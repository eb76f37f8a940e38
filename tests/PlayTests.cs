/*
 * Checks the play scene's HUD and buttons: timer and failure, firing, missiles, car reset,
 * steering choices, pause, level completion, and the end-screen routes back. The tests advance
 * time in frames and read the results from object counts, HUD texts, Time.timeScale and
 * PlayerPrefs.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PlayTests : JobTest
{
	/// <summary>
	/// Every test here begins in the play scene, loaded over the main menu.
	/// </summary>
	public PlayTests() => Load("PlayScene");

	[Fact]
	public void HudStarts()
	{
		Assert.True(Shown("ControlPanel"));
		// The defaults show 3 targets, 60 seconds and 3 missiles; level 2 with a stock of 2 shows
		// 4 targets, 70 seconds and 5 missiles, and the control panel stays hidden.
		Assert.Equal(new[] { "0/3", "60", "3" }, new[] { Text("TargetStatus"), Text("Timer"), Text("MissileCount") });

		Singleton<GameController>.Instance.SelectedLevel = 2;
		Constants.SetTotalMissile(2);
		Load("PlayScene");
		Assert.False(Shown("ControlPanel"));
		Assert.Equal(new[] { "0/4", "70", "5" }, new[] { Text("TargetStatus"), Text("Timer"), Text("MissileCount") });
	}

	[Fact]
	public void TimeRunsOut()
	{
		Wait(10);
		// The timer counts down in whole seconds: 60 minus 10 elapsed reads 50.
		Assert.Equal("50", Text("Timer"));
		Wait(50);
		Assert.Equal("You Are failed to complete this misison", Text("EndingMsg"));
		Assert.False(Shown("GameOverScreen(Clone)"));
		// The failure message appears when time reaches zero; the game-over screen follows 3
		// seconds later and pauses time.
		Wait(3);
		Assert.True(Shown("GameOverScreen(Clone)") && Time.timeScale == 0 && Logged("Unity Ads: video shown"));
		Assert.Equal(1, Singleton<GameController>.Instance.GetComponent<Fading>().alpha);
	}

	[Fact]
	public void Fire()
	{
		var ui = Find<UIManager>();
		ui.FireBtn(true);
		Wait(1);
		// Holding fire for one second gives 4 bullets, and releasing it adds none. When F is held
		// for half a second, the earlier 4 are gone, so only the 2 new ones are counted.
		Assert.Equal(4, Count("Bullet(Clone)"));
		ui.FireBtn(false);
		Wait(1);
		Assert.Equal(4, Count("Bullet(Clone)"));

		Engine.Press(KeyCode.F);
		Wait(0.5f);
		Engine.Release(KeyCode.F);
		Wait(0.5f);
		Assert.Equal(2, Count("Bullet(Clone)"));
	}

	[Fact]
	public void Missiles()
	{
		Find<UIManager>().MissileBtn();
		// The button fires one missile, taking the count from 3 to 2; holding G fires the other
		// two, so there are 3 missiles and the saved stock is 0.
		Assert.Equal("2", Text("MissileCount"));
		Engine.Press(KeyCode.G);
		Wait(0.2f);
		Assert.Equal(3, Count("Missile(Clone)"));
		Assert.Equal("0", Text("MissileCount"));
		Assert.Equal(0, Constants.GetTotalMissile());
	}

	[Fact]
	public void Refresh()
	{
		var ui = Find<UIManager>();
		var car = Find<PlayerController>().transform;
		var blur = Find<MotionBlur>();
		car.eulerAngles = new Vector3(10, 90, 170);
		ui.RefreshBtn();
		// Refresh zeroes x and z but keeps the heading, and it turns on motion blur. A second
		// refresh right after it leaves the tilt alone until 1.1 seconds pass and the blur is off.
		Assert.Equal((0f, 90f, 0f), (car.eulerAngles.x, car.eulerAngles.y, car.eulerAngles.z));
		Assert.True(blur.enabled);

		car.eulerAngles = new Vector3(0, 90, 170);
		ui.RefreshBtn();
		Assert.Equal(170, car.eulerAngles.z);
		Wait(1.1f);
		Assert.False(blur.enabled);
		ui.RefreshBtn();
		Assert.Equal(0, car.eulerAngles.z);
	}

	[Fact]
	public void Controls()
	{
		var ui = Find<UIManager>();
		var car = Find<RCCCarControllerV2>();
		ui.TiltControl();
		// Tilt steering uses multiplier 2 and saves choice 1; switching back saves 0 with
		// multiplier 0.01, and the wheel saves 2.
		Assert.True(car.useAccelerometerForSteer && !car.steeringWheelControl && car.gyroTiltMultiplier == 2f);
		Assert.True(PlayerPrefs.GetInt("WhichCarControlSelect") == 1 && !Shown("ControlPanel"));
		ui.ControlSwitchingBtnClicked();
		Assert.True(!car.useAccelerometerForSteer && car.gyroTiltMultiplier == 0.01f && PlayerPrefs.GetInt("WhichCarControlSelect") == 0);

		Load("PlayScene");
		car = Find<RCCCarControllerV2>();
		Find<CarControlSettings>().SteeringControl();
		Assert.True(!car.useAccelerometerForSteer && car.steeringWheelControl && car.enabled);
		Assert.True(PlayerPrefs.GetInt("WhichCarControlSelect") == 2 && !Shown("ControlPanel"));
	}

	[Fact]
	public void Pause()
	{
		var ui = Find<UIManager>();
		ui.PauseBtnPressed();
		// Pausing freezes time and shows a video ad; after Resume, pausing works again.
		Assert.True(Time.timeScale == 0 && Shown("PausePanel"));
		Assert.True(Logged("Unity Ads: video shown") && Logged("Analytics: Pause  Button,Click,True"));
		Find<BaseUI>().Resume();
		Assert.True(Time.timeScale == 1 && !Shown("PausePanel"));
		ui.PauseBtnPressed();
		Assert.True(Shown("PausePanel"));
	}

	[Fact]
	public void LevelComplete()
	{
		Find<UIManager>().GameCompleted();
		Assert.True(Logged("Unity Ads: video shown"));
		Wait(1);
		// The complete screen appears a second later with time frozen, the timer still reads 60,
		// and the unlock count rises to 2.
		Assert.True(Shown("LevelCompleteScreen(Clone)") && Time.timeScale == 0);
		Assert.Equal("60", Text("Timer"));
		Assert.Equal(2, Singleton<GameController>.Instance.GetUnlockLevels());

		Find<BaseUI>().Home();
		Program.Frame();
		Assert.True(Engine.SceneName == "MainMenuScene" && Shown("MissionSelectionPanel"));
	}

	[Fact]
	public void GameplayCalls()
	{
		var ui = Find<UIManager>();
		ui.UITargetStatus(1);
		Assert.Equal("1/3", Text("TargetStatus"));
		ui.TotalCashEarn = 40;
		ui.UICollectCash();
		Assert.Equal("40", Text("CashCollected"));
		ui.CoinParticle();
		// The coin effect is placed under CoinEffectPos and is removed within 1.1 seconds.
		Assert.Equal("CoinEffectPos", ParentOf("CoinParticle(Clone)"));
		Wait(1.1f);
		Assert.Equal(0, Count("CoinParticle(Clone)"));
		ui.EndingMsg("Well done");
		Assert.True(Shown("EndingMsg") && Text("EndingMsg") == "Well done");
	}

	[Fact]
	public void EndScreens()
	{
		var ui = Find<UIManager>();
		ui.PauseBtnPressed();
		Find<BaseUI>().Replay();
		Program.Frame();
		// Replay reloads the play scene with timeScale back at 1 and shows an interstitial; Home
		// from pause also restores timeScale.
		Assert.True(ui == null && Engine.SceneName == "PlayScene" && Time.timeScale == 1 && Logged("AdMob: interstitial shown"));

		Find<UIManager>().PauseBtnPressed();
		Find<BaseUI>().Home();
		Program.Frame();
		Assert.True(Engine.SceneName == "MainMenuScene" && Time.timeScale == 1);
	}
}
