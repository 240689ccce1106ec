using UnityEngine;

public class KillEnemyRange : MonoBehaviour {
	public const int STRANGLED = 6;
	public GameObject EnemyInKillRange;

	/// <summary>
	/// Kills the guard in range through its HealthController.
	/// </summary>
	public void KillEnemy (int type) {
		HealthController enemy = EnemyInKillRange.GetComponent<HealthController>();
		enemy.getHitWithDamage(enemy.health, type, true);
	}
}
