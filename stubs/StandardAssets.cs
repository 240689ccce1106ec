// Stands in for Unity's standard assets: the mouse-look and car user-control components, with no members used.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}

namespace UnitySampleAssets.Vehicles.Car {
	public class CarUserControl : MonoBehaviour {
	}
}
