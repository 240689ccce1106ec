/*
 * Enables this object's Light component when turn_lights_on is called.
 */
using UnityEngine;

public class turnLightsOn : MonoBehaviour {
	public void turn_lights_on (int index) {
		GetComponent<Light>().enabled = true;
	}
}
