// Stands in for the Unity engine's GameObject: tags, activation with its messages, components and the tag finds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		/// <summary>A prefab or loaded resource: kept out of the scene, found by no search and sent no messages.</summary>
		public bool isAsset;
		public Transform transform;

		public GameObject (string name) : this(name, true) {
		}

		internal GameObject (string name, bool withTransform) {
			this.name = name;
			all.Add(this);
			if (withTransform) {
				transform = new Transform { gameObject = this };
				components.Add(transform);
			}
		}

		public bool activeInHierarchy {
			get { return activeSelf && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public void SetActive (bool value) {
			if (value == activeSelf) {
				return;
			}
			if (value) {
				activeSelf = true;
				Activate();
			} else {
				var woken = Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList();
				activeSelf = false;
				foreach (MonoBehaviour b in woken) {
					b.Deactivated();
				}
			}
		}

		/// <summary>Sends Awake, then OnEnable, to each behaviour here and below that is now in the active scene.</summary>
		internal void Activate () {
			foreach (MonoBehaviour b in Behaviours().ToList()) {
				if (b.gameObject.activeInHierarchy) {
					b.Activated();
				}
			}
		}

		IEnumerable<MonoBehaviour> Behaviours () {
			return GetComponentsInChildren<MonoBehaviour>(true);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) {
				b.Activated();
			}
			return c;
		}

		/// <summary>
		/// Unlike the generic overload and Unity's AddComponent, this sends no Awake or OnEnable.
		/// </summary>
		internal Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			var found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) {
				if (includeInactive || child.gameObject.activeSelf) {
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}

		public T GetComponentInParent<T> () {
			T found = GetComponent<T>();
			if (found == null && transform.parent != null) {
				return transform.parent.gameObject.GetComponentInParent<T>();
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An undefined tag just finds nothing here; Unity throws for a tag not defined in its
			// tag manager.
			return all.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the named method on every behaviour here; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage (string methodName, object value = null) {
			// When no behaviour has the method nothing happens; Unity's default SendMessage option
			// logs an error for a message with no receiver.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				MethodInfo m = MonoBehaviour.Find(b.GetType(), methodName);
				if (m != null) {
					b.Call(m, value);
				}
			}
		}
	}
}
