/*
 * Inspector data only: two tween values, two timings and a damage cost.
 */
using UnityEngine;

public class spike_tiles : MonoBehaviour {
	public float tween_value_up;
	public float tween_value_down;
	public float up_time;
	public float down_time;
	public float damage_cost;
}
