/*
 * Holds hit settings; SetIsPlayer only stores the flag it is given.
 */
using UnityEngine;

public class WeaponCollisionCheck : MonoBehaviour {
	public bool canHit;
	public float hitDamage;
	public bool isPlayer;

	public void SetIsPlayer (bool isPlayer) {
		this.isPlayer = isPlayer;
	}
}
