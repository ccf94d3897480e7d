// Stand-in for the Unity engine (namespace UnityEngine), not Unity's code: values, maths, time, input,
// screen, application, resources and PlayerPrefs, with only the members that src/ and the start call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized {
			get { return magnitude > 1e-5f ? this / magnitude : zero; }
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return Vector3.Distance(a, b);
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	/// <summary>
	/// This stub has no alpha channel, unlike Unity's Color, whose three-argument constructor sets
	/// alpha to 1.
	/// </summary>
	public struct Color {

		public float r, g, b;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public static class Mathf {

		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}
	}

	public static class Random {

		static System.Random random = new System.Random();

		public static int Range(int min, int max) {	// max left out
			return random.Next(min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// This is a fixed value in the stub, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }	// the start runs 60 frames a second
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {

		public static Vector3 mousePosition;	// host: set by the start
		public static KeyCode keyUp;		// host: the key let go this frame
		public static bool mouseDown, mouseUp;	// host: the left button this frame

		/// <summary>
		/// Only the single key stored in keyUp counts here, while Unity tracks every key released
		/// during the frame.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) {
			return key == keyUp;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}

		internal static void Clear() {		// one frame's input
			keyUp = KeyCode.None;
			mouseDown = mouseUp = false;
		}
	}

	public static class Screen {
		public static int width = 960, height = 640;	// host: set by the start
	}

	public static class Application {

		public static int targetFrameRate;

		public static void LoadLevel(string name) {	// at the end of the frame
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Resources {

		static string path = Path.Combine(AppContext.BaseDirectory, "Resources");

		static string Extension<T>() {
			return typeof(T) == typeof(AudioClip) ? ".wav" : ".png";
		}

		public static T Load<T>(string name) where T : Object, new() {	// null where the file is missing
			string file = Path.Combine(path, name + Extension<T>());
			return File.Exists(file) ? new T { name = Path.GetFileNameWithoutExtension(file) } : null;
		}

		public static T[] LoadAll<T>(string folder) where T : Object, new() {	// in name order
			string dir = Path.Combine(path, folder);
			if(!Directory.Exists(dir)) return new T[0];
			string[] files = Directory.GetFiles(dir, "*" + Extension<T>());
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, f => new T { name = Path.GetFileNameWithoutExtension(f) });
		}
	}

	public static class PlayerPrefs {	// kept in a file, one "key<TAB>value" a line

		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		public static string path {	// host: the file
			get { return file; }
			set { file = value; prefs = null; }
		}

		static Dictionary<string, string> Prefs() {
			if(prefs != null) return prefs;
			prefs = new Dictionary<string, string>();
			if(File.Exists(file))
				foreach(string line in File.ReadAllLines(file)) {
					string[] kv = line.Split('\t');
					prefs[kv[0]] = kv[1];
				}
			return prefs;
		}

		/// <summary>
		/// Each change rewrites the whole file at once, unlike Unity, which writes PlayerPrefs to
		/// disk on quit or on PlayerPrefs.Save.
		/// </summary>
		static void Set(string key, string value) {
			Prefs()[key] = value;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> kv in prefs) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string value;
			return Prefs().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Set(key, value.ToString());
		}

		public static void SetString(string key, string value) {
			Set(key, value);
		}
	}
}
