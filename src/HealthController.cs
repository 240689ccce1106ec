using System;
using UnityEngine;

public class HealthController : MonoBehaviour {
	public float health = 100;
	public bool enemyHascard;
	public bool enemyHasKey;
	public int dropType;
	public int dropValue;
	public Action hitCallBack;

	/// <summary>
	/// Lowers health to no less than 0 and tells the hit callback. The hit that takes it to 0
	/// kills: the player is marked dead, a guard counts as killed in this session.
	/// </summary>
	public void getHitWithDamage (float damage, int attackType, bool showHit) {
		if (health <= 0) {
			return;
		}
		health = health > damage ? health - damage : 0;
		if (hitCallBack != null) {
			hitCallBack();
		}
		if (health == 0) {
			Controller3DExample player = GetComponent<Controller3DExample>();
			if (player) {
				player.isDead = true;
			} else {
				Constants.enemieskilledinSession++;
			}
		}
	}
}
