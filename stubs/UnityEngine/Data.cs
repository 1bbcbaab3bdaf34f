// Stand-in for Unity's audio, animation, rendering, camera, light and particle data: plain data the scripts set and read back; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Assets: blank placeholders unless the host fills them in.
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Flare : Object { }

	// A sound asset; a placeholder is 0 s long unless the host sets length.
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// An animation asset; a placeholder is 0 s long unless the host sets length.
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	// Material: colour, main texture, render queue and named shader properties.
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 o) ? o : Vector2.zero;
	}

	// Renderers: an on/off switch and a material (a blank one until something sets it).
	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		public Material material { get => mat ??= new Material(); set => mat = value; }
	}
	public class MeshRenderer : Renderer { }

	// Line renderer: keeps the points it is given.
	public class LineRenderer : Renderer
	{
		readonly List<Vector3> points = new List<Vector3>();
		public void SetPosition(int index, Vector3 position)
		{
			while (points.Count <= index) points.Add(Vector3.zero);
			points[index] = position;
		}
	}

	// Audio source: plays from Play until Stop, or until its clip's length has passed unless it loops.
	public class AudioSource : Behaviour
	{
		public static readonly List<(AudioClip clip, Vector3 position)> playedAtPoint = new List<(AudioClip, Vector3)>();
		bool playing;
		float startTime;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying => playing && (loop || Time.time - startTime < (clip != null ? clip.length : 0f));
		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() => playing = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => playedAtPoint.Add((clip, position));
	}

	// Audio listener: the global pause switch.
	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	// Legacy Animation: clips by name, each playing from Play/CrossFade until Stop or until its length has passed.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		readonly Dictionary<string, float> started = new Dictionary<string, float>();
		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
		float Length(string name) => clips.TryGetValue(name, out AnimationClip c) && c != null ? c.length : 0f;
		public bool IsPlaying(string name) => started.TryGetValue(name, out float t) && Time.time - t < Length(name);
		// Stops the other clips; a clip already playing goes on without rewinding, as in Unity.
		public bool Play(string name)
		{
			bool keep = IsPlaying(name);
			float t = keep ? started[name] : Time.time;
			started.Clear();
			started[name] = t;
			return clips.ContainsKey(name);
		}
		public void CrossFade(string name) => Play(name);
		public void Stop(string name) => started.Remove(name);
		public void Rewind(string name) { if (started.ContainsKey(name)) started[name] = Time.time; }
	}

	// Animator: parameters by name.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	// Camera: field of view and the projection of world points to the viewport (0..1, z = depth).
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float h = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * p.z;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(0.5f + 0.5f * p.x / (h * aspect), 0.5f + 0.5f * p.y / h, p.z);
		}
	}

	// Light: intensity, colour and flare.
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
		public Flare flare { get; set; }
	}

	// Particle system (Unity 5 direct properties).
	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float playbackSpeed { get; set; } = 1f;
	}

	// Legacy particle emitter: only referenced.
	public class ParticleEmitter : Component { }

	// Scene render settings: fog and ambient light.
	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogDensity { get; set; } = 0.01f;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	// Quality settings: the current level.
	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel() => level;
	}
}
