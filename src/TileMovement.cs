/*
 * Inspector data only: an axis flag, a value, two flags and a speed.
 */
using UnityEngine;

public class TileMovement : MonoBehaviour {
	public bool Xaxis;
	public float value;
	public bool is_floating;
	public bool is_misc;
	public float floating_speed;
}
