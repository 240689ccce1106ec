// Stands in for the CN Controls asset: the on-screen stick, whose axes the host (the touch screen's part) sets, and the
// camera-follow example component.
using UnityEngine;

public class CNAbstractController : MonoBehaviour {
	public float horizontal;
	public float vertical;

	/// <summary>The axis the touch set; a stick that is turned off gives 0.</summary>
	public float GetAxis (string axisName) {
		if (!enabled || !gameObject.activeInHierarchy) {
			return 0;
		}
		return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
	}
}

public class CNJoystick : CNAbstractController {
	public void Disable () {
		enabled = false;
	}
}

public class CameraFollowExample : MonoBehaviour {
}
