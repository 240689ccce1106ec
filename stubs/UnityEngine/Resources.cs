// Stands in for the Unity engine's Resources.Load: reads Resources/<path>.json beside the asking assembly into an asset object.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {
	public static class Resources {
		/// <summary>
		/// Returns the asked component of a new asset object filled from the file, or null when
		/// there is no such file.
		/// </summary>
		public static Object Load (string path, Type type) {
			string file = Path.Combine(Path.GetDirectoryName(type.Assembly.Location), "Resources", path + ".json");
			if (!File.Exists(file)) {
				return null;
			}
			var root = new GameObject(Path.GetFileName(path)) { isAsset = true };
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file))) {
				Component c = root.AddComponent(type);
				Fill(c, doc.RootElement);
				return c;
			}
		}

		/// <summary>
		/// Sets each field the file names; as Unity's serializer does, an array it does not name is
		/// empty and a string is "".
		/// </summary>
		static void Fill (Component c, JsonElement json) {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour))) {
					continue;
				}
				if (json.TryGetProperty(f.Name, out JsonElement value)) {
					f.SetValue(c, Read(value, f.FieldType, c.gameObject));
				} else if (f.FieldType.IsArray) {
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				} else if (f.FieldType == typeof(string)) {
					f.SetValue(c, string.Empty);
				}
			}
		}

		static object Read (JsonElement value, Type type, GameObject owner) {
			if (value.ValueKind == JsonValueKind.Null) {
				return null;
			}
			if (type.IsArray) {
				Type element = type.GetElementType();
				Array array = Array.CreateInstance(element, value.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in value.EnumerateArray()) {
					array.SetValue(Read(item, element, owner), i++);
				}
				return array;
			}
			if (typeof(Object).IsAssignableFrom(type)) {
				return Child(value, type, owner);
			}
			if (type.IsEnum) {
				return Enum.Parse(type, value.GetString());
			}
			if (type == typeof(string)) {
				return value.GetString();
			}
			if (type == typeof(bool)) {
				return value.GetBoolean();
			}
			return Convert.ChangeType(value.GetDouble(), type);
		}

		/// <summary>
		/// An object value becomes a child of the asset: position, rotation (Euler degrees) and scale
		/// place it, its other keys fill the field's component, and a key that names a component type
		/// adds that component.
		/// </summary>
		static object Child (JsonElement value, Type type, GameObject owner) {
			var go = new GameObject(type.Name);
			go.transform.parent = owner.transform;
			if (value.TryGetProperty("position", out JsonElement p)) {
				go.transform.position = Vector(p);
			}
			if (value.TryGetProperty("rotation", out JsonElement r)) {
				go.transform.rotation = Quaternion.Euler(Vector(r));
			}
			if (value.TryGetProperty("scale", out JsonElement s)) {
				go.transform.localScale = Vector(s);
			}
			foreach (JsonProperty key in value.EnumerateObject()) {
				Type named = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(key.Name)).FirstOrDefault(t => t != null);
				if (named != null && typeof(Component).IsAssignableFrom(named)) {
					Fill(go.AddComponent(named), key.Value);
				}
			}
			if (type == typeof(GameObject)) {
				return go;
			}
			if (type == typeof(Transform)) {
				return go.transform;
			}
			Component c = go.AddComponent(type);
			Fill(c, value);
			return c;
		}

		static Vector3 Vector (JsonElement v) {
			float[] f = v.EnumerateArray().Select(e => e.GetSingle()).ToArray();
			return new Vector3(f[0], f[1], f[2]);
		}
	}
}
