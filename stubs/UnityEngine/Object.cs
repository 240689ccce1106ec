// Stands in for the Unity engine's Object: names, the destroyed-is-false test, Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate (Object original) {
			// Passing a component throws InvalidCastException here; Unity clones its GameObject
			// and returns the copied component.
			return Clone((GameObject)original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Copies the object, its children and components, then points every reference that led
		/// inside the original at its copy, and wakes the copy as a scene object.
		/// </summary>
		static GameObject Clone (GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			foreach (Object o in map.Values) {
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(o);
						if (v is Object r && map.TryGetValue(r, out Object to)) {
							f.SetValue(o, to);
						} else if (v is Array a && f.FieldType.GetElementType() != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
							Array na = (Array)a.Clone();
							for (int i = 0; i < na.Length; i++) {
								if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object te)) {
									na.SetValue(te, i);
								}
							}
							f.SetValue(o, na);
						}
					}
				}
			}
			copy.Activate();
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map) {
			// Each copied child gets (Clone) appended too; Unity appends it to the root's name
			// only.
			var copy = new GameObject(original.name + "(Clone)", false);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			foreach (Component c in original.components) {
				Component cc = c.CopyForClone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[original.transform];
			copy.transform.parentField = null;
			copy.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children) {
				GameObject cg = Copy(child.gameObject, map);
				cg.transform.parentField = copy.transform;
				copy.transform.children.Add(cg.transform);
			}
			return copy;
		}

		public static void Destroy (Object o) {
			if (!o) {
				return;
			}
			// Destruction here takes effect at once and sends no OnDisable or OnDestroy; Unity
			// waits until the end of the frame and sends both.
			if (o is GameObject go) {
				go.activeSelf = false;
				go.transform.parent = null;
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) {
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) {
						c.destroyed = true;
					}
					GameObject.all.Remove(t.gameObject);
				}
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (go.activeInHierarchy && go.GetComponent<T>() is T found) {
					return found;
				}
			}
			return null;
		}
	}
}
