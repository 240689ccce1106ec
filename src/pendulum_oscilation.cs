/*
 * Inspector data only: angle, speed, damage cost and an x-axis flag.
 */
using UnityEngine;

public class pendulum_oscilation : MonoBehaviour {
	public float angle;
	public float speed;
	public float damage_cost;
	public bool is_around_x_axis;
}
