// Stand-in for the Unity engine's static services (UnityEngine assembly): time, input, screen,
// application, saved preferences, logging, physics rays and web requests. Only what the game, the
// example and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Each frame adds a fixed 1/60 s to realtimeSinceStartup (see Host.Frame).</summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float realtimeSinceStartup;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		/// <summary>
		/// Only button 0 is ever reported; Unity also reports the right (1) and middle (2) buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && Host.mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && Host.mouseUp; }
		/// <summary>Keys are typed one at a time, so a key is down only on the frame it is pressed.</summary>
		public static bool GetKey (KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine("open " + url); }
		public static void Quit () { Console.WriteLine("quit"); Host.quit = true; }
		public static SystemLanguage systemLanguage
		{
			// Any culture other than Russian reads as English, while Unity reports the system's
			// own language.
			get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in one JSON file, written on every change.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store = new Store();
		static string path;

		internal static void Load (string file)
		{
			path = file;
			store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
		}
		static void Save () { if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(store)); }

		/// <summary>
		/// The three types are kept apart, so one key can hold an int, a float and a string at
		/// once; Unity keeps one value per key.
		/// </summary>
		public static bool HasKey (string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }
		public static int GetInt (string key) { int v; return store.ints.TryGetValue(key, out v) ? v : 0; }
		public static float GetFloat (string key) { float v; return store.floats.TryGetValue(key, out v) ? v : 0f; }
		public static string GetString (string key) { string v; return store.strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt (string key, int value) { store.ints[key] = value; Save(); }
		public static void SetFloat (string key, float value) { store.floats[key] = value; Save(); }
		public static void SetString (string key, string value) { store.strings[key] = value; Save(); }
	}

	public static class Physics
	{
		/// <summary>Tests the enabled box colliders of scene objects.</summary>
		public static bool Raycast (Ray ray, float distance)
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				BoxCollider box = go.inScene ? go.GetComponent<BoxCollider>() : null;
				if (box == null || !box.enabled) continue;
				Vector3 o = go.transform.InverseTransformPoint(ray.origin);
				Vector3 d = go.transform.InverseTransformPoint(ray.origin + ray.direction) - o;
				float tMin = 0f, tMax = distance;
				float[] os = { o.x - box.center.x, o.y - box.center.y, o.z - box.center.z }, ds = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				for (int i = 0; i < 3 && tMin <= tMax; i++)
				{
					if (Math.Abs(ds[i]) < 1e-8f) { if (Math.Abs(os[i]) > half[i]) tMin = float.MaxValue; continue; }
					float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
					tMin = Math.Max(tMin, Math.Min(t1, t2));
					tMax = Math.Min(tMax, Math.Max(t1, t2));
				}
				// A ray that starts inside a box counts as a hit here, because tMin stays 0,
				// whereas Unity's Raycast skips colliders that contain the ray's origin.
				if (tMin <= tMax) return true;
			}
			return false;
		}
	}

	/// <summary>A web request, done when made; a coroutine that yields it resumes the next frame.</summary>
	public class WWW
	{
		public string text = "";
		public string error;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public WWW (string url) : this(url, null) {}
		public WWW (string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField (string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField (string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }
	public enum SystemLanguage { English, Russian }
}
