// Stand-in for the Unity engine's scene objects and components (UnityEngine assembly): only what the
// game, the example and the tests call. Nothing is rendered or heard; see Host.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			// Sets only this object's own field; on a component Unity renames its GameObject, but
			// here the getter keeps returning the GameObject's name, so the assignment has no
			// visible effect.
			set { objectName = value; }
		}

		static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive(o); }
		public static bool operator == (Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(b, null)) return !Alive(a);
			if (ReferenceEquals(a, null)) return !Alive(b);
			return false;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { if (obj) Host.pendingDestroys.Add(obj); }

		/// <summary>Every live scene component of the type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object>();
			// Searches components only, so asking for typeof(GameObject) gives an empty array,
			// whereas Unity returns the GameObjects.
			foreach (GameObject go in Host.objects) if (go.inScene) found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed));
			return found.ToArray();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Takes only a GameObject; Unity also accepts a component, clones its GameObject and
			// returns the copied component, but here that cast throws.
			GameObject copy = Host.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		/// <summary>Set by Host.Prefab: the object and its children stay out of the scene.</summary>
		internal bool prefab;

		public GameObject () : this("New Game Object") {}
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		internal bool inScene
		{
			get { Transform t = transform; while (t.parent != null) t = t.parent; return !destroyed && !t.gameObject.prefab; }
		}

		internal void Attach (Component c) { c.gameObject = this; components.Add(c); }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.SerializedDefaults(c, 0);
			if (inScene) Host.Call(c, "Awake");
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>A name, or a path from a root object such as "A/B/C"; scene objects only.</summary>
		public static GameObject Find (string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Host.objects)
			{
				if (!go.inScene || go.name != path[0] || (path.Length > 1 && go.transform.parent != null)) continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.children.Find(c => c.name == path[i] && !c.destroyed);
				if (t != null) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public void StopAllCoroutines () { Host.routines.ForEach(r => { if (r.owner == this) r.dead = true; }); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Keeps the world pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Rotate (Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera tagged "MainCamera" in the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.inScene && go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float tanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			// Starts the ray at the camera's position and maps the point over the whole screen,
			// ignoring rect; Unity starts it on the near clip plane and uses the camera's
			// viewport.
			return new Ray(transform.position, transform.rotation * new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f));
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * tanHalf * aspect) + 1f) / 2f * Screen.width, (l.y / (l.z * tanHalf) + 1f) / 2f * Screen.height, l.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		Material mat;
		/// <summary>
		/// The first read makes a blank white material named after the object; Unity's getter
		/// copies the renderer's shared material instead.
		/// </summary>
		public Material material { get { if (mat == null) mat = new Material { name = gameObject.name }; return mat; } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Projector : Behaviour {}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		float playingUntil = -1f;

		public bool isPlaying { get { return Time.realtimeSinceStartup < playingUntil; } }

		/// <summary>Prints the clip's name and plays for the clip's length.</summary>
		public void Play ()
		{
			if (clip == null) return;
			Console.WriteLine("sound " + clip.name);
			// The playing time ignores pitch, which in Unity shortens or lengthens playback.
			playingUntil = Time.realtimeSinceStartup + clip.length;
		}
		/// <summary>
		/// Stops outright; Unity's Pause keeps the play position for UnPause.
		/// </summary>
		public void Pause () { playingUntil = -1f; }
	}

	public class Animation : Behaviour
	{
		internal List<AnimationState> states = new List<AnimationState>();

		/// <summary>The named state, made on first use.</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(a => a.name == name);
				// An unknown name creates a state here, where Unity's indexer returns null.
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}
		public void Play () { if (states.Count > 0) states[0].playing = true; }
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		internal bool playing;
	}

	public class AudioClip : Object { public float length; }
	public class Texture : Object {}
	public class Sprite : Object {}
	public class Font : Object {}
	public class Shader : Object {}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor (string propertyName, Color value) { colors[propertyName] = value; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute {}
	/// <summary>
	/// The type is ignored; Unity adds the required component when the script is added.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent (Type type) {} }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) {} }
}
