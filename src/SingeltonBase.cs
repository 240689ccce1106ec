using UnityEngine;

/// <summary>
/// Instance is the T already in the scene, or a new one on an object of its own.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T instance;

	public static T Instance {
		get {
			if (!instance) {
				instance = FindObjectOfType<T>();
			}
			if (!instance) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
