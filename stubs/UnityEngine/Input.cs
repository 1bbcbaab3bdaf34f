// Stand-in for Unity's Input and PlayerPrefs: input is fed by the host; PlayerPrefs are kept in
// memory and in a file that the host names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape, P }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), wasHeld = new HashSet<string>(), next = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static bool multiTouchEnabled;
		// The touches of the coming frames, as the host sets them.
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int i) => touches[i];

		static string Key(KeyCode k) => k.ToString().ToLowerInvariant();
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode k) => GetKey(Key(k));
		public static bool GetKeyDown(string name) => held.Contains(name) && !wasHeld.Contains(name);
		public static bool GetKeyDown(KeyCode k) => GetKeyDown(Key(k));
		public static bool GetKeyUp(string name) => !held.Contains(name) && wasHeld.Contains(name);
		/// <summary>
		/// An axis the host never set reads 0 here, where Unity throws for an axis that is not set
		/// up; a set value is returned as is, without Unity's smoothing of keyboard axes.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static bool GetButtonDown(string name) => GetKeyDown(name);

		// Host side: keys (and buttons) by name are held from the next frame until released.
		public static void Hold(string name) => next.Add(name);
		public static void Release(string name) => next.Remove(name);
		public static void SetAxis(string name, float value) => axes[name] = value;
		public static void SetTouches(params Touch[] t) => touches = t;

		internal static void BeginFrame()
		{
			wasHeld.Clear(); wasHeld.UnionWith(held);
			held.Clear(); held.UnionWith(next);
		}
		internal static void Reset()
		{
			held.Clear(); wasHeld.Clear(); next.Clear(); axes.Clear();
			acceleration = Vector3.zero; touches = new Touch[0];
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		static bool dirty;

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int d) => values.TryGetValue(key, out var v) && v is int i ? i : d;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float d) => values.TryGetValue(key, out var v) && v is float f ? f : d;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void SetInt(string key, int v) { values[key] = v; dirty = true; }
		public static void SetFloat(string key, float v) { values[key] = v; dirty = true; }
		public static void SetString(string key, string v) { values[key] = v; dirty = true; }
		public static void DeleteAll() { values.Clear(); dirty = true; }
		/// <summary>
		/// Writes only when some value changed since the last write and the host has named a file
		/// through UseFile, whereas Unity's Save writes the prefs to disk whenever it is called.
		/// </summary>
		public static void Save() => Flush();

		// Host side: names the file the prefs live in, and reads what it holds.
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
		}

		internal static void Flush()
		{
			if (!dirty || file == null) return;
			dirty = false;
			File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}
}
