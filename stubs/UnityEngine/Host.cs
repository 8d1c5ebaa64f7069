// Stand-in for the Unity engine (UnityEngine assembly). Unity is a host program that is not rebuilt
// here: this class does the host's part that the game's scripts rely on (the scene's objects, the
// frame loop, coroutines, input state and what each OnGUI pass would draw). Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Input as the example sets it: mouse in screen pixels (origin bottom-left), button 0 held,
		// the keys pressed this frame and the acceleration.
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static List<KeyCode> keys = new List<KeyCode>();
		public static Vector3 acceleration;
		internal static bool mouseDown, mouseUp;
		static bool wasHeld;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;
		/// <summary>What the last OnGUI pass would have drawn.</summary>
		public static List<string> draws = new List<string>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator e;
			public float waitUntil;
			public int frame;
			public bool dead;
		}

		/// <summary>Empties the scene and sets the engine's state as at start-up.</summary>
		public static void Reset (string prefsPath)
		{
			objects.Clear(); pendingDestroys.Clear(); routines.Clear(); keys.Clear(); draws.Clear();
			frame = 0; quit = false; mouseHeld = wasHeld = mouseDown = mouseUp = false;
			mousePosition = acceleration = Vector3.zero;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
			Random.rng = new System.Random(1);
			PlayerPrefs.Load(prefsPath);
		}

		/// <summary>A prefab: it and its children stay out of the scene until instantiated.</summary>
		public static GameObject Prefab (string name) { return new GameObject(name) { prefab = true }; }

		/// <summary>One frame of 1/60 s, in Unity's order.</summary>
		public static void Frame ()
		{
			frame++;
			Time.realtimeSinceStartup += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			mouseDown = mouseHeld && !wasHeld;
			mouseUp = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;

			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && b.enabled) { b.started = true; Call(b, "Start"); }
			}
			CallAll("FixedUpdate");
			CallAll("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.dead && r.owner.gameObject.destroyed) r.dead = true;
				if (!r.dead && r.frame < frame && Time.time >= r.waitUntil) Step(r);
			}
			routines.RemoveAll(r => r.dead);
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.inScene ? go.GetComponent<Animation>() : null;
				if (a != null && a.enabled) a.states.ForEach(s => { if (s.playing) s.time += Time.deltaTime * s.speed; });
			}
			CallAll("LateUpdate");

			draws.Clear();
			GUI.color = Color.white;
			GUI.matrix = Matrix4x4.identity;
			Event.current = new Event { type = mouseDown ? EventType.MouseDown : mouseUp ? EventType.MouseUp : EventType.Repaint };
			CallAll("OnGUI");
			keys.Clear();

			foreach (Object o in pendingDestroys.ToArray()) Remove(o);
			pendingDestroys.Clear();
		}

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.inScene) foreach (Component c in go.components) if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void CallAll (string method)
		{
			foreach (MonoBehaviour b in Live()) if (b.started && b.enabled && !b.destroyed) Call(b, method);
		}

		/// <summary>Runs a magic method found by name, public or private; an exception is logged.</summary>
		internal static void Call (Component c, string method)
		{
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); }
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, e = e };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs to the next yield: null waits a frame, WaitForSeconds game time, WWW until done.</summary>
		static void Step (Routine r)
		{
			bool more;
			try { more = r.e.MoveNext(); }
			catch (Exception e) { Console.WriteLine("Exception: " + e); more = false; }
			if (!more) { r.dead = true; return; }
			r.frame = frame;
			WaitForSeconds w = r.e.Current as WaitForSeconds;
			r.waitUntil = w != null ? Time.time + w.seconds : 0f;
		}

		static void Remove (Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
			}
			else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}

		/// <summary>
		/// The engine loader's defaults: a null public field gets a new instance of a [Serializable]
		/// class (whose own public fields get the same), "" for a string, an empty array for an array.
		/// </summary>
		internal static void SerializedDefaults (object target, int depth)
		{
			if (depth > 7) return;
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				object value = f.GetValue(target);
				if (value == null)
				{
					if (t == typeof(string)) f.SetValue(target, "");
					else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false))
						f.SetValue(target, value = Activator.CreateInstance(t, true));
				}
				if (value != null && !t.IsValueType && !t.IsArray && t != typeof(string) && !(value is Object))
					SerializedDefaults(value, depth + 1);
			}
		}

		/// <summary>
		/// Copies an object with its children and components; references into the copied hierarchy
		/// point at the copies.
		/// </summary>
		internal static GameObject Clone (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component)) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (t == typeof(Transform) && f.FieldType != typeof(Vector3) && f.FieldType != typeof(Quaternion)) continue;
						object value = f.GetValue(pair.Key);
						Array array = value as Array;
						if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
						{
							array = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
							value = array;
						}
						f.SetValue(pair.Value, Remap(value, map));
					}
				}
			}
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			return !ReferenceEquals(o, null) && map.ContainsKey(o) ? map[o] : value;
		}

		static GameObject CloneTree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void Awaken (GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Call(c, "Awake");
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}
	}
}
