/*
 * Inspector data only: two Transform references named for entering and exiting.
 */
using UnityEngine;

public class SwitchPositionData : MonoBehaviour {
	public Transform enter_position;
	public Transform exit_point;
}
