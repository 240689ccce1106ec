/*
 * Holds a kid's prefab id and whether it follows the player.
 */
using UnityEngine;

public class KidsPositionData : MonoBehaviour {
	public int prefabID;
	public bool is_follow_player;
}
