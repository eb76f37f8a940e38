using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the program as the host does: the scenes registered, the main menu loaded and started.
/// A click is a call of the public handler; time passes in frames.
/// </summary>
public abstract class JobTest : EngineTest
{
	protected JobTest()
	{
		Scenes.Register();
		Load("MainMenuScene");
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Program.Frame();
	}

	protected static void Wait(float seconds) => Engine.Run(seconds);
	protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
	protected static bool Shown(string name) => Engine.Objects.Any(g => g.name == name && g.activeInHierarchy);
	protected static int Count(string name) => Engine.Objects.Count(g => g.name == name);
	// The newest object of that name.
	protected static string Text(string name) => Engine.Objects.Last(g => g.name == name).GetComponent<Text>().text;
	protected static string ParentOf(string name) => Engine.Objects.Single(g => g.name == name).transform.parent.gameObject.name;
	protected static bool Logged(string line) => Engine.Logs.Contains(line);
}
