// Stands in for the Unity engine's Component and Behaviour: the owner object, its transform and tag, the GetComponent family.
namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			// Any string is taken as a tag here; Unity throws for a tag not defined in its tag
			// manager.
			set { gameObject.tag = value; }
		}

		/// <summary>Unity 4's shortcut to the object's collider.</summary>
		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T>();
		}

		public T GetComponentInParent<T> () {
			return gameObject.GetComponentInParent<T>();
		}

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		internal virtual Component CopyForClone () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) {
					return;
				}
				isEnabled = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) {
					b.Message(value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}
}
