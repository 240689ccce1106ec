/*
 * Inspector data only: range, direction and axis flags, and a damage cost.
 */
using UnityEngine;

public class rotate_revolving_spikes : MonoBehaviour {
	public float float_range;
	public bool is_anti_clock_wise;
	public bool is_around_x_axis;
	public float damage_cost;
}
