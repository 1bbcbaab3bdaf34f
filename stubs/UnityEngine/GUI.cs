// Stand-in for Unity's immediate GUI and its old GUIElements (GUITexture, GUIText): what is drawn
// in a frame is kept as the frame's screen; the host presses buttons by label or texture name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public Font font;
		public GUIStyle() { }
		public static implicit operator GUIStyle(string name) => GUI.skin.GetStyle(name);
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
		public Font font;
		public GUIStyle GetStyle(string name) => name.ToLowerInvariant() == "button" ? button : name.ToLowerInvariant() == "box" ? box : label;
	}

	// The GUI event that OnGUI handles: here OnGUI runs once a frame, as the frame's repaint.
	public enum EventType { Repaint }

	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type => EventType.Repaint;
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
	}

	public static class GUI
	{
		public struct Drawn { public string kind, text; public Rect rect; public override string ToString() => kind + " \"" + text + "\" " + rect; }

		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white, contentColor = Color.white;
		// What this frame drew, and what the last whole frame drew (the host reads the latter).
		public static List<Drawn> drawn = new List<Drawn>(), screen = new List<Drawn>();
		static readonly HashSet<string> pressed = new HashSet<string>(), pressNext = new HashSet<string>();
		static readonly Dictionary<Rect, float> slides = new Dictionary<Rect, float>();
		static Vector2 offset;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static void Draw(string kind, Rect r, string text) => drawn.Add(new Drawn { kind = kind, text = text ?? "", rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height) });
		static string Name(Texture t) => t == null ? "" : t.name;

		public static void Label(Rect r, string text) => Draw("label", r, text);
		public static void Label(Rect r, string text, GUIStyle style) => Draw("label", r, text);
		public static void Label(Rect r, Texture image) => Draw("label", r, Name(image));
		public static void Box(Rect r, string text) => Draw("box", r, text);
		public static void Box(Rect r, Texture image) => Draw("box", r, Name(image));
		public static void DrawTexture(Rect r, Texture image) => Draw("texture", r, Name(image));
		public static bool Button(Rect r, string text) => Button(r, text, (GUIStyle)null);
		public static bool Button(Rect r, Texture image) => Button(r, Name(image), (GUIStyle)null);
		public static bool Button(Rect r, Texture image, GUIStyle style) => Button(r, Name(image), style);
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			Draw("button", r, text);
			return pressed.Remove(text ?? "");
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			Draw("slider", r, value.ToString());
			return slides.Remove(r, out float v) ? Mathf.Clamp(v, Mathf.Min(left, right), Mathf.Max(left, right)) : value;
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb) => HorizontalSlider(r, value, left, right);
		public static void BeginGroup(Rect r) { groups.Push(offset); offset += new Vector2(r.x, r.y); }
		public static void EndGroup() => offset = groups.Count > 0 ? groups.Pop() : Vector2.zero;

		// Host side: press a button (by label or texture name), or move the slider drawn at a rect, in the next frame.
		public static void Press(string label) => pressNext.Add(label);
		// The centre of what the last frame drew with that text, as a touch position (y from the bottom).
		public static Vector2 At(string text) { Rect r = screen.First(d => d.text == text).rect; return new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2); }
		public static void Slide(Rect r, float value) => slides[r] = value;

		internal static void Reset()
		{
			drawn = new List<Drawn>();
			offset = Vector2.zero; groups.Clear();
			pressed.Clear(); pressed.UnionWith(pressNext); pressNext.Clear();
		}
		internal static void EndFrame() { screen = drawn; slides.Clear(); }
	}

	public class GUIElement : Behaviour
	{
		// The rect an element covers on screen: pixelInset moved by transform.position x screen size.
		public bool HitTest(Vector3 point)
		{
			Rect r = this is GUITexture t ? t.pixelInset : new Rect(0, 0, 0, 0);
			float x = r.x + transform.position.x * Screen.width, y = r.y + transform.position.y * Screen.height;
			return point.x >= x && point.x <= x + r.width && point.y >= y && point.y <= y + r.height;
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
		public Font font;
		public Material material = new Material();
	}
}
