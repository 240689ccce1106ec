using UnityEngine;

public class CameraSecondOption : MonoBehaviour {
	/// <summary>
	/// Turns the camera about x to the level's angle.
	/// </summary>
	public void setCamAngle () {
		Vector3 angles = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(Constants.SelectedCamAngle, angles.y, angles.z);
	}
}
