// The start: does the host's part for the game's scripts on the stand-in engine, as a scene
// would. It builds the first scene, mainMenu, then plays the taps and keys given as arguments:
// the name of a menu or HUD element (play, settings, returnMenu, boostButton, fireButton,
// pauseButton, ...), the label of an on-screen button (Yes, No, Ok, Menu), drawn:TEXT (a tap
// where the last frame drew TEXT: a map icon, a label), twice:X,Y (a double tap at that screen
// point, y from the bottom), key:NAME, or wait:S (S seconds more). After each it steps about a
// second and prints the screen. When a scene loads it builds it (Scenes.cs) and goes on.
using System;
using System.Globalization;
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
		Engine.sceneBuilder = Scenes.Build;
		SceneManager.SetActive("mainMenu");
		Scenes.Build("mainMenu");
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
			else if (tap.StartsWith("drawn:"))
				Engine.Tap(GUI.At(tap.Substring(6)));
			else if (tap.StartsWith("twice:"))
			{
				float[] xy = tap.Substring(6).Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
				Engine.Tap(new Vector2(xy[0], xy[1]), 2);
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
