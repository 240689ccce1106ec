/*
 * Inspector data only: one flag saying whether to follow the player.
 */
using UnityEngine;

public class follow_player : MonoBehaviour {
	public bool is_follow_player;
}
