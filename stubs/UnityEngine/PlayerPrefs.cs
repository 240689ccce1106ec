// Stands in for the Unity engine's PlayerPrefs (kept in memory) and Application's screenshot (a blank placeholder image).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {
		/// <summary>There is no renderer: the file written is a blank 1 by 1 PNG.</summary>
		public static void CaptureScreenshot (string filename) {
			File.WriteAllBytes(filename, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="));
		}
	}
}
