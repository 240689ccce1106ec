// Stands in for the Unity engine's built-in components: state only, with no physics, sound or rendering behind it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					// The camera's enabled flag is not checked here, unlike Unity, whose main
					// camera must be an enabled camera.
					if (go.GetComponent<Camera>() is Camera cam) {
						return cam;
					}
				}
				return null;
			}
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		/// <summary>There is no sound: the clip played last is kept in clip.</summary>
		public void PlayOneShot (AudioClip sound) { isPlaying = true; clip = sound; }
	}

	public class Animator : Behaviour {
		Dictionary<string, object> values = new Dictionary<string, object>();

		internal override Component CopyForClone () {
			var copy = (Animator)base.CopyForClone();
			copy.values = new Dictionary<string, object>(values);
			return copy;
		}

		T Get<T> (string name) { return values.TryGetValue(name, out object v) ? (T)v : default(T); }
		public void SetInteger (string name, int value) { values[name] = value; }
		public int GetInteger (string name) { return Get<int>(name); }
		public void SetFloat (string name, float value) { values[name] = value; }
		public float GetFloat (string name) { return Get<float>(name); }
		public void SetBool (string name, bool value) { values[name] = value; }
		public bool GetBool (string name) { return Get<bool>(name); }
		/// <summary>
		/// The trigger stays true until overwritten; Unity clears a trigger once a transition
		/// consumes it.
		/// </summary>
		public void SetTrigger (string name) { values[name] = true; }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class CharacterController : Collider {
		public Vector3 center;

		/// <summary>Adds the motion to the position; a disabled controller does not move, as in Unity.</summary>
		public void Move (Vector3 motion) {
			if (enabled) {
				transform.position += motion;
			}
		}
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce (Vector3 force) {
			// The force goes into velocity as it is, with no mass or time step, and velocity moves
			// nothing; Unity's default force mode scales by mass and the physics step.
			velocity += force;
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class Light : Behaviour {
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component here, unlike Unity.
		/// </summary>
		public RequireComponent (Type type) {
		}
	}
}
