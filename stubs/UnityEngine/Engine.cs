// Stand-in for Unity's player loop and its host side: the one world of objects, frames,
// messages, coroutines, scene loads, and the calls a host (the example, a test) makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static int pendingFrame;

		// Called with the scene's name after SceneManager.LoadScene has loaded it, to build its objects.
		public static Action<string> sceneBuilder;
		// What scripts threw in messages and coroutines: written to the console, and the frame went on.
		public static readonly List<Exception> logged = new List<Exception>();

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

		// Clears the world, time, input, the GUI screen and the recorded requests; PlayerPrefs are
		// cleared by PlayerPrefs.DeleteAll.
		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); destroys.Clear(); coroutines.Clear(); logged.Clear();
			pendingScene = null;
			Time.time = 0; Time.frameCount = 0; Time.deltaTime = 1f / 60;
			Input.Reset(); GUI.Reset();
			Screen.width = 1280; Screen.height = 720;
			Application.Reset();
			SceneManager.active = ""; SceneManager.loads.Clear();
			sceneBuilder = null;
			Advertisements.Advertisement.shows.Clear(); Advertisements.Advertisement.isInitialized = false;
			Analytics.Analytics.events.Clear(); RemoteSettings.values.Clear(); SIS.UIButtonScene.shop = false;
		}

		// Puts a script on a new GameObject; each of its inspector references still unset gets a
		// blank placeholder of the field's type (arrays of blanks of arrayLength), then the object
		// wakes as a scene object does.
		public static T Spawn<T>(string name, int arrayLength = 64) where T : MonoBehaviour
		{
			var g = new GameObject(name);
			g.activeSelfValue = false;
			T script = g.AddComponent<T>();
			Placeholders(script, arrayLength);
			g.SetActive(true);
			return script;
		}

		public static void Placeholders(Component script, int arrayLength = 64)
		{
			for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(script) is Object o && o) continue;
					if (f.FieldType.IsArray && Blankable(f.FieldType.GetElementType()))
					{
						if (f.GetValue(script) is Array a && a.Length > 0) continue;
						var array = Array.CreateInstance(f.FieldType.GetElementType(), arrayLength);
						for (int i = 0; i < arrayLength; i++) array.SetValue(Blank(f.FieldType.GetElementType(), f.Name + "[" + i + "]"), i);
						f.SetValue(script, array);
					}
					else if (Blank(f.FieldType, f.Name) is Object blank) f.SetValue(script, blank);
				}
		}

		static bool Blankable(Type type) => typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !(typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(Object).Assembly);

		static Object Blank(Type type, string name)
		{
			if (!Blankable(type)) return null;
			if (type == typeof(GameObject)) return new GameObject(name) { placeholder = true };
			if (typeof(Component).IsAssignableFrom(type))
			{
				var g = new GameObject(name) { placeholder = true };
				return type == typeof(Transform) ? g.transform : g.AddComponent(type);
			}
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		// The enabled GUI element of an active object by that name.
		public static GUIElement Element(string name) => Live().Where(g => g.name == name).SelectMany(g => g.components.OfType<GUIElement>()).FirstOrDefault(e => e.enabled);

		// A finger held still on the element for a frame, then lifted.
		public static void Tap(GUIElement e)
		{
			Rect r = e is GUITexture t ? t.pixelInset : new Rect(0, 0, 0, 0);
			Tap(new Vector2(r.x + r.width / 2 + e.transform.position.x * Screen.width, r.y + r.height / 2 + e.transform.position.y * Screen.height));
		}

		// The same at a screen point (y from the bottom), as the taps-th tap there.
		public static void Tap(Vector2 at, int taps = 1)
		{
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Stationary, tapCount = taps });
			Step();
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Ended, tapCount = taps });
			Step();
			Input.SetTouches();
		}

		// What the screen shows: enabled GUITextures by name, GUITexts, and the last frame's GUI.
		public static List<string> ScreenLines()
		{
			var lines = new List<string>();
			var elements = Live().SelectMany(g => g.components.OfType<GUIElement>()).Where(e => e.enabled).ToList();
			lines.Add("textures: " + string.Join(", ", elements.OfType<GUITexture>().Select(e => e.name + (e.texture ? "=" + e.texture.name : ""))));
			lines.AddRange(elements.OfType<GUIText>().Where(e => e.text != "").Select(e => "text: " + e.text.Replace("\n", " ")));
			lines.AddRange(GUI.screen.Where(d => d.text != "").Select(d => d.kind + ": " + d.text.Replace("\n", " ")));
			return lines;
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (var mb in Behaviours().Where(b => !b.started).ToList())
				if (Runs(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// per frame at its own fixed timestep.
			foreach (var mb in Behaviours()) if (Runs(mb) && mb.started) Send(mb, "FixedUpdate");
			Physics.Step();
			foreach (var mb in Behaviours()) if (Runs(mb) && mb.started) Send(mb, "Update");
			foreach (var c in coroutines.ToList())
				if (!c.done && (c.resumeFrame > 0 ? Time.frameCount >= c.resumeFrame : Time.time + 1e-4f >= c.resumeAt)) Resume(c);
			foreach (var mb in Behaviours()) if (Runs(mb) && mb.started) Send(mb, "LateUpdate");
			GUI.Reset();
			foreach (var mb in Behaviours()) if (Runs(mb) && mb.started) Send(mb, "OnGUI");
			GUI.EndFrame();
			foreach (var d in destroys.Where(d => d.at <= Time.time + 1e-4f).ToList()) { destroys.Remove(d); Kill(d.target); }
			objects.RemoveAll(g => g.destroyed);
			if (pendingScene != null && Time.frameCount >= pendingFrame) LoadNow();
			PlayerPrefs.Flush();
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.owner.activeInHierarchy && mb.awoken;

		internal static void RequestScene(string name)
		{
			// A load already pending is not put off by asking again (scripts ask every frame).
			if (pendingScene == null) pendingFrame = Time.frameCount + 1;
			pendingScene = name;
		}

		static void LoadNow()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (var g in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.kept).ToList()) Kill(g);
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			SceneManager.active = name;
			sceneBuilder?.Invoke(name);
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
				// Destroyed scripts get OnDisable only; Unity would also send them OnDestroy.
				foreach (var c in g.components) { if (c is MonoBehaviour mb && mb.enabled && g.activeInHierarchy && mb.awoken) Send(mb, "OnDisable"); c.destroyed = true; }
				g.transform.parent?.children.Remove(g.transform);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				if (c is Transform) { Kill(c.owner); return; }
				c.destroyed = true;
				c.owner.components.Remove(c);
			}
			else o.destroyed = true;
		}

		// Awake (and OnEnable) of a script whose object is active for the first time.
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Send(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Send(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject g, bool nowActive)
		{
			foreach (var o in Component.Tree(g).ToList())
				foreach (var mb in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive && !mb.awoken) { if (o.activeInHierarchy) Wake(mb); }
					else if (mb.enabled && mb.awoken) Send(mb, nowActive ? "OnEnable" : "OnDisable");
				}
			if (!nowActive) coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.owner.activeInHierarchy);
		}

		static MethodInfo Message(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return messages[(type, name)] = m;
		}

		// Sends a message by name, as Unity does: whatever its access; an IEnumerator one runs as a coroutine.
		internal static void Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Message(mb.GetType(), name);
			if (m == null) return;
			object result;
			try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Log(e.InnerException); return; }
			if (result is IEnumerator routine) Run(mb, routine);
		}

		internal static void SendToObject(GameObject g, string name, object arg)
		{
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) if (Runs(mb)) Send(mb, name, arg);
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Log(Exception e)
		{
			logged.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static void Resume(Coroutine c)
		{
			bool more = false;
			try { more = !c.owner.destroyed && c.owner.owner.activeInHierarchy && c.routine.MoveNext(); }
			catch (Exception e) { Log(e); }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			object y = c.routine.Current;
			c.resumeFrame = 0;
			// Only WaitForSeconds is timed here. Any other yielded value resumes on the next
			// frame, including another coroutine. Unity instead waits for a yielded coroutine to
			// finish.
			if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
			else c.resumeFrame = Time.frameCount + 1;
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// deltaTime stays fixed at 1/60 in this stub unless a caller changes it. In Unity it is
		/// the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 1f / 60;
		public static int frameCount;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		/// <summary>
		/// The platform is fixed at Android in this stub. Unity reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quitRequested;
		public static readonly List<string> openedURLs = new List<string>();
		public static bool isLoadingLevel => Engine.pendingScene != null;
		public static string loadedLevelName => SceneManager.GetActiveScene().name;
		/// <summary>
		/// Quit only sets a flag that the host checks, and OpenURL only records the URL. In Unity,
		/// Quit closes the player and OpenURL opens the address.
		/// </summary>
		public static void Quit() => quitRequested = true;
		public static void OpenURL(string url) => openedURLs.Add(url);
		internal static void Reset() { platform = RuntimePlatform.Android; quitRequested = false; openedURLs.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// The resolution stays at 1280 by 720 unless a caller changes it. Unity reports the real
		/// screen size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name { get; internal set; } }

	public static class SceneManager
	{
		internal static string active = "";
		public static readonly List<string> loads = new List<string>();
		public static Scene GetActiveScene() => new Scene { name = active };
		public static void LoadScene(string name) { loads.Add(name); Engine.RequestScene(name); }
		// The host names the scene it builds first.
		public static void SetActive(string name) => active = name;
	}
}
