// Stands in for the Unity engine's MonoBehaviour: messages found by name, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		internal override Component CopyForClone () {
			var copy = (MonoBehaviour)base.CopyForClone();
			copy.awoken = copy.started = false;
			return copy;
		}

		internal static MethodInfo Find (Type type, string name) {
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) {
						return m;
					}
				}
			}
			return null;
		}

		internal object Call (MethodInfo m, object value) {
			object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			if (result is IEnumerator routine) {
				return Scene.Start(this, routine, m.Name);
			}
			return result;
		}

		internal void Message (string name, object value = null) {
			MethodInfo m = Find(GetType(), name);
			if (m != null) {
				Call(m, value);
			}
		}

		internal void Activated () {
			if (!awoken) {
				awoken = true;
				Message("Awake");
			}
			if (enabled && gameObject.activeInHierarchy) {
				Message("OnEnable");
			}
		}

		internal void Deactivated () {
			Scene.StopAll(this);
			if (enabled) {
				Message("OnDisable");
			}
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Scene.Start(this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName, object value = null) {
			// An unknown name throws here; Unity logs an error instead.
			return (Coroutine)Call(Find(GetType(), methodName), value);
		}

		public void StopCoroutine (string methodName) {
			Scene.Stop(this, methodName);
		}

		public void Invoke (string methodName, float time) {
			Scene.Invoke(this, methodName, time);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal double until;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate {
	}

	public class WaitForEndOfFrame {
	}
}
