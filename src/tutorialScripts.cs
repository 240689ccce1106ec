/*
 * Switches two assigned objects: the jump tutorial on or off, the enemy-kill tutorial only on.
 */
using UnityEngine;

public class tutorialScripts : MonoBehaviour {
	public GameObject jumpTutorial;
	public GameObject enemyKillTutorial1;

	public void JumpTutorial () {
		jumpTutorial.SetActive(true);
	}

	public void JumpTutorialEnd () {
		jumpTutorial.SetActive(false);
	}

	public void EnemyKillTutorial1 () {
		enemyKillTutorial1.SetActive(true);
	}
}
