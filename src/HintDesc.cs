/*
 * Holds a hint's text, its flags and a kill count; PrisonScene sets ShoutIconHint on the second
 * hint.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour {
	public string desc;
	public bool IsAcTive;
	public bool EnemyKillTutorial1;
	public bool JumpHint;
	public int enemiesNeedtokilled;
	public bool ShoutIconHint;
}
