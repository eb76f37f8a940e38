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
	// The scripts' statics as a new run starts with them.
	static readonly (FieldInfo field, object value)[] firstStatics = typeof(GameController).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToArray();

	protected EngineTest()
	{
		Engine.Reset();
		foreach (var (field, value) in firstStatics) field.SetValue(null, value);
	}

	public void Dispose() => Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception"));
}
