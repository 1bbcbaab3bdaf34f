// Test helper: a new world for each test, with the game's statics as a new start has them, and
// the mainMenu scene as the example builds it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
	static readonly (FieldInfo field, object value)[] statics = typeof(mainMenu).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	protected Scene()
	{
		foreach (var (field, value) in statics)
			field.SetValue(null, value is Array a ? a.Clone() : value);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
	}

	// A script's exception is logged and the frame goes on; a test fails on one it did not expect.
	public void Dispose() => Assert.Empty(Engine.logged);

	// The exception a test expects its scripts to have thrown, taken off the log.
	protected static void Logged<T>() where T : Exception
	{
		Assert.NotEmpty(Engine.logged);
		Assert.All(Engine.logged, e => Assert.IsType<T>(e));
		Engine.logged.Clear();
	}

	// The saves of the game's completion test (everything freed) set to freed, towns 3 times that.
	protected static void Freed(int freed = 1)
	{
		foreach (string key in new[] { "insideNeptune", "insideEuropa", "insideTitan", "insideEnceladus", "insideGliese", "dificultad", "insideKepler22b" })
			PlayerPrefs.SetInt(key, freed);
		PlayerPrefs.SetInt("towns", 3 * freed);
	}

	protected static mainMenu Menu()
	{
		SceneManager.SetActive("mainMenu");
		var remote = new GameObject("unityRemote").AddComponent<unityRemote>();
		var menu = Engine.Spawn<mainMenu>("mainMenu");
		menu.actualizacion = remote;
		Engine.Step();
		return menu;
	}
}
