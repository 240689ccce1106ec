// Stands in for the ObjectPool asset: Recycle gives an object back to its pool, which here deactivates it.
using UnityEngine;

public static class ObjectPool {
	public static void Recycle<T> (this T obj) where T : Component {
		obj.gameObject.SetActive(false);
	}
}
