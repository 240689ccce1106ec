// Stands in for the Unity engine's player loop: the host runs frames through it and clears the scene between runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Scene {
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(MonoBehaviour owner, string name, double at)> invokes = new List<(MonoBehaviour, string, double)>();

		/// <summary>
		/// Runs one frame of the given length: Start calls, fixed-step resumes, Update, coroutine
		/// resumes, due Invokes, then end-of-frame resumes.
		/// </summary>
		public static void Frame (float seconds) {
			Time.unscaledDeltaTime = seconds;
			Time.unscaledTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Running()) {
				if (!b.started && b.enabled) {
					b.started = true;
					b.Message("Start");
				}
			}
			// Fixed-step waits resume once in every frame here, whatever the frame length, and no
			// FixedUpdate or LateUpdate message is sent; Unity runs FixedUpdate zero or more times
			// per frame on its own timestep.
			Resume(c => c.wait is WaitForFixedUpdate);
			foreach (MonoBehaviour b in Running()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.Message("Update");
				}
			}
			Resume(c => c.wait == null || c.wait is int || (c.wait is WaitForSeconds && Time.now + 1e-5 >= c.until));
			foreach (var call in invokes.Where(i => Time.now + 1e-5 >= i.at).ToList()) {
				invokes.Remove(call);
				if (call.owner) {
					call.owner.Message(call.name);
				}
			}
			Resume(c => c.wait is WaitForEndOfFrame);
		}

		public static void Frames (int count, float seconds) {
			for (int i = 0; i < count; i++) {
				Frame(seconds);
			}
		}

		/// <summary>Runs frames of 0.02 s until the given scaled time has passed.</summary>
		public static void Wait (float seconds) {
			Frames((int)System.Math.Ceiling(seconds / 0.02f - 1e-3), 0.02f);
		}

		/// <summary>Clears the whole scene, time, coroutines, Invokes and PlayerPrefs.</summary>
		public static void Clear () {
			foreach (GameObject go in GameObject.all) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			GameObject.all.Clear();
			coroutines.Clear();
			invokes.Clear();
			PlayerPrefs.values.Clear();
			Time.now = 0;
			Time.deltaTime = 0;
			Time.unscaledTime = 0;
			Time.timeScale = 1;
		}

		static IEnumerable<MonoBehaviour> Running () {
			return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
		}

		internal static Coroutine Start (MonoBehaviour owner, System.Collections.IEnumerator routine, string name) {
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			if (Step(c)) {
				coroutines.Add(c);
			}
			return c;
		}

		static bool Step (Coroutine c) {
			if (!c.routine.MoveNext()) {
				return false;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w) {
				c.until = Time.now + w.seconds;
			}
			return true;
		}

		static void Resume (System.Func<Coroutine, bool> due) {
			foreach (Coroutine c in coroutines.Where(due).ToList()) {
				if (!coroutines.Contains(c)) {
					continue;
				}
				if (!c.owner || !c.owner.gameObject.activeInHierarchy || !Step(c)) {
					coroutines.Remove(c);
				}
			}
		}

		internal static void Stop (MonoBehaviour owner, string name) {
			coroutines.RemoveAll(c => c.owner == owner && c.name == name);
		}

		internal static void StopAll (MonoBehaviour owner) {
			coroutines.RemoveAll(c => c.owner == owner);
		}

		internal static void Invoke (MonoBehaviour owner, string name, float delay) {
			invokes.Add((owner, name, Time.now + delay));
		}
	}

	public static class Time {
		internal static double now;
		/// <summary>
		/// These are writable fields that Frame sets; in Unity, deltaTime, unscaledDeltaTime and
		/// unscaledTime are read-only.
		/// </summary>
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float unscaledTime;
		public static float timeScale = 1;

		public static float time {
			get { return (float)now; }
		}
	}
}
