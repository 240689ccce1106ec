/*
 * Inspector data only: two float timings, one for dropping, one for destroying.
 */
using UnityEngine;

public class drop_tiles : MonoBehaviour {
	public float drop_time;
	public float destroy_time;
}
