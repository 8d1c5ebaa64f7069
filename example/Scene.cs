// The host's part of the engine stand-in: builds the scene that the game's scripts expect (the names
// in SetupGame.Awake), gives every art field a blank placeholder named after its field path, and
// plays typed commands as input frames. The tests start the game through this class too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>Moves the motor along the track points by the "MotorAnim" state's time, one lap in 166.667 s, as the game's animation clip did.</summary>
	public class MotorPath : MonoBehaviour
	{
		public void LateUpdate ()
		{
			Track track = Globals.track;
			// Time wraps every 166.667 s and becomes a point index plus a fraction. At 83.3335 s,
			// p is 82.5, which puts the motor halfway between points 82 and 83.
			float p = Mathf.Repeat(track.animation["MotorAnim"].time, 166.667f) / 166.667f * 165f;
			// The modulo keeps i below 165 if float rounding brings p up to 165, and b wraps from
			// point 164 back to point 0.
			int i = (int)p % 165;
			Transform a = track.points[i], b = track.points[(i + 1) % 165];
			// Host.Frame advances animation times just before LateUpdate, so this placement uses
			// the current frame's time.
			transform.position = Vector3.Lerp(a.position, b.position, p - i);
			transform.rotation = Quaternion.Lerp(a.rotation, b.rotation, p - i);
		}
	}

	/// <summary>
	/// Placeholders matches a field's declared type exactly against this list, so a field typed as
	/// a subclass of one of these gets no placeholder.
	/// </summary>
	static readonly Type[] art = { typeof(Texture), typeof(Sprite), typeof(Font), typeof(AudioClip), typeof(Material), typeof(Shader) };

	/// <summary>A blank placeholder for every null art field, named after its path; [Serializable] groups are walked.</summary>
	static void Placeholders (object target, string path)
	{
		// Only public instance fields are visited. A field that already holds a value keeps it,
		// and a non-null [Serializable] group that is not an engine object is walked with its
		// field name and a dot appended to the path.
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object value = f.GetValue(target);
			if (value == null && Array.IndexOf(art, f.FieldType) >= 0)
			{
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				// This gives names such as "sound.menuSwoosh", which is what GUI texture draws
				// print in the screen output.
				blank.name = path + f.Name;
				f.SetValue(target, blank);
			}
			else if (value != null && f.FieldType.IsClass && !(value is UnityEngine.Object) && f.FieldType.IsDefined(typeof(SerializableAttribute), false))
				Placeholders(value, path + f.Name + ".");
		}
	}

	static GameObject Child (string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>An obstacle prefab: 1 to 3 box blocks a third of a turn apart, off the tunnel's axis where the camera rides.</summary>
	static GameObject ObstaclePrefab (int number, Data data)
	{
		GameObject prefab = Host.Prefab("type" + number.ToString("00"));
		List<Renderer> geometry = new List<Renderer>();
		List<Transform> soundPoints = new List<Transform>();
		// Each prefab has (number - 1) % 3 + 1 blocks, so prefab 1 has one, prefab 3 has three and
		// prefab 11 has two.
		for (int i = 0; i <= (number - 1) % 3; i++)
		{
			Quaternion roll = Quaternion.Euler(0, 0, i * 120f);
			// The offset (0, -1.5, 0) is rolled by 0, 120 and 240 degrees, which puts the blocks
			// on the same 1.5-radius ring as the camera hanging below its pivot.
			GameObject block = Child("Block", prefab.transform, roll * new Vector3(0, -1.5f, 0));
			block.transform.localRotation = roll;
			block.AddComponent<BoxCollider>().size = new Vector3(1.6f, 1f, 0.5f);
			geometry.Add(block.AddComponent<Renderer>());
			soundPoints.Add(Child("SoundPoint", prefab.transform, block.transform.localPosition).transform);
		}
		prefab.AddComponent<AudioSource>().clip = new AudioClip { name = "obstacle.sound" };
		Obstacle obstacle = prefab.AddComponent<Obstacle>();
		obstacle.geometry = geometry.ToArray();
		obstacle.soundPoints = soundPoints.ToArray();
		// Even numbers take the triangle material and odd numbers the cube material.
		obstacle.material = number % 2 == 0 ? data.obstacleMaterials.triangle : data.obstacleMaterials.cube;
		return prefab;
	}

	public static void Build (string prefsPath)
	{
		// Reset runs first: it empties the scene, reseeds Random with 1 and loads the prefs, so
		// every Build starts from the same state.
		Host.Reset(prefsPath);

		GameObject controller = new GameObject("GameController");
		Data data = controller.AddComponent<Data>();
		// This must run before the obstacle prefabs, menu and music are made, because they read
		// materials and clips from these placeholders.
		Placeholders(data, "");
		FieldInfo[] types = typeof(Obstacles).GetFields();
		for (int i = 0; i < types.Length; i++) types[i].SetValue(data.obstacles, ObstaclePrefab(i + 1, data));
		data.other.explosion = Host.Prefab("Explosion");
		data.other.explosion.AddComponent<Renderer>();
		data.other.explosion.AddComponent<ExplosionAnim>();

		// The track: 165 points on a closed loop, each facing along it.
		GameObject trackObject = new GameObject("Track");
		Transform[] points = new Transform[165];
		for (int i = 0; i < points.Length; i++)
		{
			// Point i lies at angle a on a circle of radius 105 in the XZ plane, with point 0 at
			// (0, 0, 105), and neighbouring points are about 4 units apart. The count of 165
			// matches the modulus used in MotorPath and LevelGenerator.
			float a = i * 2f * (float)Math.PI / points.Length;
			points[i] = Child("TrackPoint" + i, trackObject.transform, new Vector3(105f * Mathf.Sin(a), 0, 105f * Mathf.Cos(a))).transform;
			// (cos a, 0, -sin a) is the derivative of the position, so each point faces toward the
			// next higher index.
			points[i].rotation = Quaternion.LookRotation(new Vector3(Mathf.Cos(a), 0, -Mathf.Sin(a)));
		}
		trackObject.AddComponent<Animation>()["MotorAnim"].time = 0f;
		GameObject motor = Child("Motor", trackObject.transform, Vector3.zero);
		GameObject pivot = Child("CameraPivot", motor.transform, Vector3.zero);
		// Print reads the roll from this camera's parent, so the camera must stay a direct child
		// of the pivot.
		GameObject cameraObject = Child("Main Camera", pivot.transform, new Vector3(0, -1.5f, 0));
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<AudioSource>();
		cameraObject.AddComponent<Player>();
		pivot.AddComponent<CameraControl>();
		motor.AddComponent<MotorPath>();
		trackObject.AddComponent<Track>().points = points;

		GameObject menuObject = new GameObject("Menu");
		menuObject.AddComponent<AudioSource>().clip = data.sound.menuSwoosh;
		// The keyboard textures get names like "keyboard.texKeyNormal", which then appear in the
		// screen output.
		Placeholders(menuObject.AddComponent<Menu>().keyboard, "keyboard.");

		GameObject music = new GameObject("MusicTheme");
		music.AddComponent<AudioSource>().clip = data.sound.stormTheme01;
		music.AddComponent<Soundtrack>();

		GameObject menuBG = new GameObject("MenuBG");
		menuBG.AddComponent<MenuBG>();
		for (int i = 0; i < 6; i++)
		{
			GameObject quad = Child("Quad" + i, menuBG.transform, new Vector3(i % 2 == 0 ? -8f : 8f, i * 4f - 10f, 20f));
			quad.AddComponent<Renderer>();
			quad.AddComponent<MenuBgQuad>();
		}
		for (int i = 0; i < 3; i++)
		{
			GameObject cloud = new GameObject("Cloud");
			cloud.transform.position = new Vector3(60f * i - 60f, 30f, 60f);
			cloud.AddComponent<Renderer>();
			cloud.AddComponent<Cloud>();
		}
		GameObject shadow = Child("ShadowProjector", motor.transform, new Vector3(0, 2f, 0));
		// An x angle of 90 degrees turns the forward axis straight down, so the projector, 2 units
		// above the motor, looks down at it.
		shadow.transform.localEulerAngles = new Vector3(90f, 0, 0);
		shadow.AddComponent<Projector>();
		shadow.AddComponent<ShadowProjector>();
		shadow.AddComponent<ShadowOptimizer>();
		GameObject shadowPlane = new GameObject("ShadowPlane");
		shadowPlane.AddComponent<Renderer>();
		shadowPlane.AddComponent<ShadowPlane>();
		GameObject sky = new GameObject("SkySphere");
		sky.AddComponent<Renderer>();
		sky.AddComponent<SkySpherePosition>().parent = motor.transform;

		Timer timer = controller.AddComponent<Timer>();
		timer.tm = Child("Timer", controller.transform, Vector3.zero).AddComponent<TextMesh>();
		timer.tmClone = Child("TimerClone", controller.transform, Vector3.zero).AddComponent<TextMesh>();
		timer.tmScore = Child("TimerScore", controller.transform, Vector3.zero).AddComponent<TextMesh>();
		timer.tmScoreClone = Child("TimerScoreClone", controller.transform, Vector3.zero).AddComponent<TextMesh>();
		timer.tmScore.text = timer.tmScoreClone.text = "score";
		controller.AddComponent<LevelGenerator>();
		GameColors colors = controller.AddComponent<GameColors>();
		colors.colorList = new Color[200];
		// The channel phases are 2.1 apart, which cycles the hues; colour 0 is about (0.50, 0.93,
		// 0.06).
		for (int i = 0; i < 200; i++) colors.colorList[i] = new Color(0.5f + 0.5f * Mathf.Sin(i), 0.5f + 0.5f * Mathf.Sin(i + 2.1f), 0.5f + 0.5f * Mathf.Sin(i + 4.2f));
		controller.AddComponent<Initialization>();
		controller.AddComponent<SetupGame>();
	}

	public static void Frames (int count)
	{
		// Stops early once Application.Quit has set Host.quit, and a count of zero or less runs no
		// frame.
		for (; count > 0 && !Host.quit; count--) Host.Frame();
	}

	/// <summary>
	/// Converts seconds to frames at 60 per second, rounded, so "1.5" gives 90.
	/// </summary>
	static int Seconds (string s) { return (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) * 60f); }

	/// <summary>Screen coordinates as printed, origin top-left.</summary>
	static void Mouse (string x, string y)
	{
		// Flips y to the engine's bottom-left origin: on a screen 720 high, a printed y of 100
		// becomes 620.
		Host.mousePosition = new Vector3(float.Parse(x, CultureInfo.InvariantCulture), Screen.height - float.Parse(y, CultureInfo.InvariantCulture), 0);
	}

	/// <summary>click X Y, hold X Y SECONDS, drag X1 Y1 X2 Y2, key NAME, tilt X, wait SECONDS, screen.</summary>
	public static void Command (string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
		case "click":
			// Host.Frame sees a press when mouseHeld turns on and a release when it turns off, so
			// the first of the two frames after the held one carries the release.
			Mouse(a[1], a[2]);
			Host.mouseHeld = true;
			Frames(1);
			Host.mouseHeld = false;
			Frames(2);
			break;
		case "hold":
			Mouse(a[1], a[2]);
			Host.mouseHeld = true;
			// A time that rounds to zero frames gives no held frame, so neither the press nor the
			// release is ever seen.
			Frames(Seconds(a[3]));
			Host.mouseHeld = false;
			Frames(1);
			break;
		case "drag":
			Mouse(a[1], a[2]);
			Host.mouseHeld = true;
			Frames(1);
			// from and to are read after Mouse has flipped y, so the steps are in engine
			// coordinates. The ten steps end exactly on the second point, with the button held
			// throughout.
			Vector2 from = new Vector2(Host.mousePosition.x, Host.mousePosition.y);
			Mouse(a[3], a[4]);
			Vector2 to = new Vector2(Host.mousePosition.x, Host.mousePosition.y);
			for (int i = 1; i <= 10; i++)
			{
				Host.mousePosition = Vector2.Lerp(from, to, i / 10f);
				Frames(1);
			}
			Host.mouseHeld = false;
			Frames(1);
			break;
		case "key":
			// KeyCode names match case-insensitively. Host clears the keys after each frame's
			// OnGUI, so a key counts for that one frame only.
			Host.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
			Frames(1);
			break;
		case "tilt":
			Host.acceleration = new Vector3(float.Parse(a[1], CultureInfo.InvariantCulture), 0, 0);
			break;
		case "wait":
			Frames(Seconds(a[1]));
			break;
		case "screen":
			Print();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>The last frame's GUI draws, the visible texts and the main camera, since the 3D view is not drawn.</summary>
	public static void Print ()
	{
		Console.WriteLine("screen:");
		// Host.Frame clears the draws at the start of each GUI pass, so these are the last frame's
		// draws only; before any frame has run, nothing prints.
		foreach (string draw in Host.draws) Console.WriteLine("  " + draw);
		foreach (TextMesh tm in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			if (tm.text.Length > 0 && tm.color.a > 0f) Console.WriteLine("  text \"" + tm.text + "\" alpha " + tm.color.a.ToString("0.00", CultureInfo.InvariantCulture));
		Transform cam = Camera.main.transform;
		// The roll shown is the pivot's local z angle, not the camera's own rotation.
		Console.WriteLine("  camera at " + cam.position + " roll " + cam.parent.localEulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture));
	}
}
