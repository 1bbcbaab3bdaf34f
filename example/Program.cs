// The start: does the host's part for the game's scripts on the stand-in engine, as a scene
// would. It builds the first scene, mainMenu, then plays the taps and keys given as arguments:
// the name of a menu or HUD element (play, settings, returnMenu, boostButton, fireButton,
// pauseButton, ...), the label of an on-screen button (Yes, No, Ok, Menu), key:NAME, or wait:S
// (S seconds more). After each it steps about a second and prints the screen. When level1 loads
// it builds that scene (Level1.cs) and goes on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

static class Program
{
	static int loads, ads, events, urls;

	static void Main(string[] args)
	{
		PlayerPrefs.UseFile("playerprefs.txt");
		Engine.sceneBuilder = Build;
		SceneManager.SetActive("mainMenu");
		Build("mainMenu");
		Engine.Step(60);
		Show("start");
		foreach (string tap in args)
		{
			if (tap.StartsWith("wait:"))
				Engine.Step(60 * int.Parse(tap.Substring(5)));
			else if (tap.StartsWith("key:"))
			{
				Input.Hold(tap.Substring(4));
				Engine.Step();
				Input.Release(tap.Substring(4));
			}
			else if (Engine.Element(tap) is GUIElement element)
				Engine.Tap(element);
			else
				GUI.Press(tap);
			Engine.Step(60);
			Show(tap);
			if (Application.quitRequested)
				break;
		}
	}

	// Builds a scene's objects the plainest way the scripts allow.
	static void Build(string scene)
	{
		new GameObject("Loading").AddComponent<loadingScreen>();
		if (scene == "mainMenu")
		{
			var remote = new GameObject("unityRemote").AddComponent<unityRemote>();
			Engine.Spawn<mainMenu>("mainMenu").actualizacion = remote;
		}
		else if (scene == "level1")
			Level1.Build();
	}

	static void Show(string after)
	{
		Console.WriteLine("== " + after + " (scene " + SceneManager.GetActiveScene().name + ")");
		if (GameObject.FindWithTag("player0") is GameObject ship)
			Console.WriteLine("  ship at " + ship.transform.position + ", speed factor " + scriptPlayer.factor.ToString("0.00")
				+ ", bolts " + GameObject.FindGameObjectsWithTag("disparo").Count(g => g.name == "disparo1"));
		foreach (string line in Engine.ScreenLines())
			Console.WriteLine("  " + line);
		foreach (string s in SceneManager.loads.Skip(loads)) Console.WriteLine("  scene load: " + s);
		foreach (string s in Advertisement.shows.Skip(ads)) Console.WriteLine("  ad shown " + s);
		foreach (var e in Analytics.events.Skip(events)) Console.WriteLine("  analytics event: " + e.name);
		foreach (string s in Application.openedURLs.Skip(urls)) Console.WriteLine("  opened URL: " + s);
		if (Application.quitRequested) Console.WriteLine("  quit");
		(loads, ads, events, urls) = (SceneManager.loads.Count, Advertisement.shows.Count, Analytics.events.Count, Application.openedURLs.Count);
	}
}
