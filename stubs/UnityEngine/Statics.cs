// Stand-in for the engine's static classes and value types: only the members the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }

		/// <summary>
		/// This prints plain floats, where Unity shows three decimals for each channel, as
		/// RGBA(1.000, 0.000, 0.000, 1.000).
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Floor (float f) { return (float)Math.Floor (f); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class QualitySettings {
		public static void SetQualityLevel (int index) {
			Console.WriteLine ("QualitySettings: level " + index);
		}
	}

	// Settable, so that a test can stand for another phone.
	public static class SystemInfo {
		/// <summary>
		/// This is zero unless a test sets it, while Unity's read-only value reports the device's
		/// video memory in megabytes.
		/// </summary>
		public static int graphicsMemorySize = 0;
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20);
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// Takes effect after the frame that asks for it.
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Application: opening " + url);
		}
	}

	// Kept in a small text file, one "key value" a line, so saved values last between runs.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static string loadedFrom;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values () {
			if (loadedFrom != path) {
				loadedFrom = path;
				values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split (' ')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
			}
			return values;
		}

		/// <summary>
		/// Every changed value rewrites the whole file at once, whereas Unity holds changes until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		static void Set (string key, string value) {
			if (Values ().TryGetValue (key, out var old) && old == value) return;
			values[key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + " " + p.Value));
		}

		public static float GetFloat (string key) {
			return Values ().TryGetValue (key, out var v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetFloat (string key, float value) {
			Set (key, value.ToString ("R", CultureInfo.InvariantCulture));
		}

		public static int GetInt (string key) {
			return Values ().TryGetValue (key, out var v) ? int.Parse (v) : 0;
		}

		public static void SetInt (string key, int value) {
			Set (key, value.ToString ());
		}
	}
}
