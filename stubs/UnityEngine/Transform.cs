// Stands in for the Unity engine's Transform: a local pose under a parent, the world pose computed from it.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentField; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentField != null) {
					parentField.children.Remove(this);
				}
				parentField = value;
				if (value != null) {
					value.children.Add(this);
				}
				// Only position and rotation are carried over and localScale is left as it was,
				// whereas Unity's parent setter also keeps the world scale.
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public void Translate (float x, float y, float z, Space relativeTo) {
			Vector3 v = new Vector3(x, y, z);
			position += relativeTo == Space.World ? v : rotation * v;
		}
	}

	public enum Space {
		World,
		Self
	}
}
