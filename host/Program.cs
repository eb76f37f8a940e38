using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. Loads the main menu, then reads a player's commands, one per
/// line, and runs one frame after each; the engine's log is printed as it comes.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Output = Console.WriteLine;
		Scenes.Register();
		Application.LoadLevel(0);
		Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line.Trim());
			Frame();
		}
	}

	// One frame; a scene loaded at its end gets its first frame too, as the player sees it.
	public static void Frame()
	{
		while (Engine.Step()) { }
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		var arg = words.Length > 1 ? words[1] : null;
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "key":
				var keyAndTime = arg?.Split(' ');
				if (keyAndTime?.Length != 2 || !Enum.TryParse(keyAndTime[0], out KeyCode key))
				{
					Console.WriteLine("usage: key F|G|Escape SECONDS");
					break;
				}
				Engine.Press(key);
				Engine.Run(float.Parse(keyAndTime[1], CultureInfo.InvariantCulture));
				Engine.Release(key);
				break;
			case "load":
				Application.LoadLevel(arg);
				break;
			case "screen":
				Console.WriteLine("== " + Engine.SceneName + ", time scale " + Time.timeScale);
				foreach (var root in Engine.Objects.Where(g => g.transform.parent == null)) Print(root.transform, "");
				break;
			default:
				Call(words[0], arg);
				break;
		}
	}

	// "Type.Method": that public method on the active object of that type, with the argument, if any.
	static void Call(string typeAndMethod, string arg)
	{
		var dot = typeAndMethod.LastIndexOf('.');
		var target = dot < 0 ? null : Engine.Components.FirstOrDefault(c => c.GetType().Name == typeAndMethod[..dot]);
		var method = target?.GetType().GetMethod(typeAndMethod[(dot + 1)..], BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
		{
			Console.WriteLine(target == null ? "no active object of type " + (dot < 0 ? typeAndMethod : typeAndMethod[..dot]) : "unknown method " + typeAndMethod);
			return;
		}
		try
		{
			method.Invoke(target, method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
		}
		catch (Exception e)
		{
			Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
		}
	}

	static void Print(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		var text = t.GetComponent<UnityEngine.UI.Text>();
		var button = t.GetComponent<UnityEngine.UI.Button>();
		Console.WriteLine(indent + t.gameObject.name
			+ (text != null && text.enabled ? " \"" + text.text + "\"" : "")
			+ (button == null ? "" : button.interactable ? " [button]" : " [button, locked]"));
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), indent + "  ");
	}
}
