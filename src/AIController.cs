/*
 * Holds a guard's AI settings as fields; GuardAlertbyPrisonerAI sets isAlert and isNeedToChase,
 * and each guard prefab carries one disabled.
 */
using UnityEngine;

public class AIController : MonoBehaviour {
	public float runThreshold;
	public bool isNeedToChase;
	public GameObject lineofsight;
	public bool isAlert;
	public string PrimaryTarget_Tag;
	public bool have_key;
	public bool have_card;
	public bool have_Gun;
	public bool Droping_Uniform;
	public float RaycastSightDistance;
	public float bullet_damage;
	public float ActivateAfter;
	public bool OnPlayerDetectedLevelFail;
}
