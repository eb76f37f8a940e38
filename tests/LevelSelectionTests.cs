/*
 * Checks the mission-selection screen: how a saved unlock count decides which stages can be
 * clicked, that playing a stage loads it, and that both the back button and Escape leave the
 * screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : JobTest
{
	[Fact]
	public void Stages()
	{
		// With 3 saved for mission 1, stages one to three are hidden with clickable buttons, and
		// later ones are shown with disabled buttons.
		PlayerPrefs.SetInt("1_", 3);
		Load("MissionSelection");
		var stages = Find<LevelUIController>().stagesArray;
		Assert.All(stages.Take(3), s => Assert.True(!s.activeSelf && s.transform.parent.GetComponent<Button>().interactable));
		Assert.All(stages.Skip(3), s => Assert.True(s.activeSelf && !s.transform.parent.GetComponent<Button>().interactable));
	}

	[Fact]
	public void PlayAStage()
	{
		Load("MissionSelection");
		Engine.Logs.Clear();
		Find<LevelUIController>().Play(2);
		Assert.True(Logged("AdMob: banner hidden") && Shown("LoadingPanel"));
		Wait(0.2f);
		Assert.Equal("PlayScene", Engine.SceneName);
		Assert.Equal(2, Singleton<GameController>.Instance.SelectedLevel);
		Assert.Equal("0/4", Text("TargetStatus"));
	}

	[Fact]
	public void Back()
	{
		Load("MissionSelection");
		var screen = Find<LevelUIController>();
		screen.BackClicked();
		Wait(0.2f);
		// The old screen was destroyed, which Unity's equality reports as null.
		Assert.True(screen == null && Engine.SceneName == "MissionSelection");

		screen = Find<LevelUIController>();
		Engine.Press(KeyCode.Escape);
		Program.Frame();
		Assert.True(screen == null && Find<LevelUIController>() != null);
	}
}
