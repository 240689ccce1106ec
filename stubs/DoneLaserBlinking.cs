// Stands in for the stealth sample's DoneLaserBlinking component: its blink times, as state.
using UnityEngine;

public class DoneLaserBlinking : MonoBehaviour {
	public float onTime;
	public float offTime;
}
