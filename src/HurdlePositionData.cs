/*
 * Holds a placed hurdle's settings as fields: the prefab id, plus ranges, directions, speeds,
 * tween values, timings and damage for the hurdle kinds.
 */
using UnityEngine;

public class HurdlePositionData : MonoBehaviour {
	/// <summary>
	/// Indexes the spawner's hurdle prefabs, from 0 (revolving spikes) to 7 (drop tile).
	/// </summary>
	public int prefabID;
	public float Float_range;
	public bool is_anti_clock_wise;
	public bool is_around_x_axis;
	public float Damage_cost;
	public bool is_floating_tile;
	public bool is_misc;
	public float floating_speed;
	public float Twean_value_up;
	public float Twean_value_down;
	public float spike_up_time;
	public float spike_down_time;
	public float spikes_ball_angle;
	public float spikes_ball_speed;
	public float flame_in_time;
	public float flame_out_time;
	public float flame_range;
	public float Tile_movement;
	public float tile_drop_time;
	public float tile_destroy_time;
}
