using UnityEngine;

public class Follow : MonoBehaviour {
	public enum ObjecState {
		ENABLED,
		DISABLED
	}

	public ObjecState State;
	public GameObject[] cameras;

	/// <summary>
	/// Activates the camera of the given index and deactivates the others.
	/// </summary>
	public void EnableCambyType (int type) {
		for (int i = 0; i < cameras.Length; i++) {
			cameras[i].SetActive(i == type);
		}
	}
}
