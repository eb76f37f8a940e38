using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the program would: a fresh engine, PlayerPrefs and script
/// statics. A script exception logged during the test fails it.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Engine.Reset();
		foreach (var type in typeof(GameController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && !t.Name.Contains('<')))
		{
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
	}

	public void Dispose() => Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception"));
}
