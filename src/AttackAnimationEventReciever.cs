/*
 * Holds one WeaponCollisionCheck; on each guard prefab this is the baton's.
 */
using UnityEngine;

public class AttackAnimationEventReciever : MonoBehaviour {
	public WeaponCollisionCheck weapon;
}
