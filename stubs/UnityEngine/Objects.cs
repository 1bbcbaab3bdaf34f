// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Objects live in the one world of Engine; "destroyed == null" as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().Name + ")";
		// What a script reaches through a destroyed object throws, as in the engine.
		internal T Alive<T>(T value) => destroyed ? throw new MissingReferenceException("The " + GetType().Name + " " + name + " was destroyed but is still used.") : value;

		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float t) { if (!IsNull(o)) Engine.destroys.Add((o, Time.time + t)); }
		/// <summary>
		/// Marks the root of whatever hierarchy the object sits in as kept, whereas Unity keeps
		/// only root objects and for a child just logs a warning.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { GameObject go = o as GameObject ?? (o as Component)?.gameObject; if (go != null) go.transform.root.gameObject.kept = true; }

		public static Object Instantiate(Object original) => Clone.Of(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone.Of(original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone.Of(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, kept, placeholder;
		string tagValue = "Untagged";
		/// <summary>
		/// Any string is accepted as a tag here, so FindWithTag with an unknown tag gives null;
		/// Unity throws for a tag that is not defined.
		/// </summary>
		public string tag { get => Alive(tagValue); set => tagValue = Alive(value); }
		/// <summary>
		/// Takes any int here, while Unity rejects a layer outside 0 to 31.
		/// </summary>
		public int layer;
		readonly Transform own;
		public Transform transform => Alive(own);
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			own = new Transform();
			own.Attach(this);
			components.Add(own);
			Engine.objects.Add(this);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		[Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (Alive(value) == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) Engine.Wake(mb);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component Held(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

		// A placeholder of a scene with missing parts holds any engine component its users ask for.
		public Component GetComponent(Type type)
		{
			if (Held(type) is Component c) return c;
			if (placeholder && !type.IsAbstract && type.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public Component GetComponentInChildren(Type type) => transform.GetComponentInChildren(type);
		public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
		public Component[] GetComponentsInChildren(Type type) => transform.GetComponentsInChildren(type);
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
		public Component GetComponentInParent(Type type) => transform.GetComponentInParent(type);

		/// <summary>
		/// Compares the whole name, so a name containing a slash is not read as a path through the
		/// hierarchy as Unity does.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal void Attach(GameObject g) => owner = g;
		public GameObject gameObject => Alive(owner);
		public Transform transform => gameObject.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(string type) => owner.GetComponent(type);
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public Component[] GetComponentsInChildren(Type type) => Tree(owner).Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren(typeof(T)).Cast<T>().ToArray();
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) is Component c) return c;
			return null;
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

		internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && mb.awoken) Engine.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds { internal readonly float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
	public sealed class WaitForEndOfFrame { }
	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type type) => m_Type0 = type; }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class ExecuteInEditMode : Attribute { }

	// Instantiate: copies an object with its children and components; references into the
	// original's own hierarchy point into the copy. Scripts get their serialized fields copied
	// (public, not [NonSerialized]); the rest start as a new instance has them, as in Unity.
	static class Clone
	{
		internal static Object Of(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// An original that is neither a GameObject nor a Component comes back as a new
			// instance of its type with only the name set, so none of its fields are copied,
			// unlike Unity's Instantiate.
			if (source == null) { var asset = (Object)Activator.CreateInstance(original.GetType()); asset.name = original.name + "(Clone)"; return asset; }
			var map = new Dictionary<Object, Object>();
			GameObject copy = Objects(source, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var pair in map) if (pair.Key is Component c && !(c is Transform)) Fields(c, (Component)pair.Value, map);
			foreach (var g in Component.Tree(copy).ToList()) if (g.activeInHierarchy) foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) Engine.Wake(mb);
			return map[original];
		}

		static GameObject Objects(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, placeholder = source.placeholder };
			g.activeSelfValue = source.activeSelfValue;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.Attach(g);
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var child in source.transform.children.ToList())
			{
				var cg = Objects(child.gameObject, map);
				cg.transform.SetParent(g.transform, false);
			}
			return g;
		}

		static void Fields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
					// Non-public fields of scripts are never copied, even those marked for
					// serialization, which Unity does copy.
					if (script && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
					f.SetValue(to, Copy(f.GetValue(from), map));
				}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (value is Array a && !a.GetType().GetElementType().IsPrimitive)
			{
				var c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(Copy(c.GetValue(i), map), i);
				return c;
			}
			if (value is Array p) return p.Clone();
			if (value != null && !(value is string) && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
				return value.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			return value;
		}
	}
}
