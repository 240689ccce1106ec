/*
 * Holds a placed character's settings as fields: pose, prefab id, health and damage, carried and
 * dropped items, sight and run values, and the id, guard ids, target cell and delay for its alert
 * AI.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour {
	public enum PositionType {
		STANDING,
		STANDINGANGRY
	}

	public PositionType type;
	public int prefabID;
	public float health;
	public float damage;
	public bool has_card_in_hand;
	public bool has_key_in_hand;
	public int dropType;
	public int dropValue;
	public float runThreshold;
	public bool have_key;
	public bool have_card;
	public bool have_gun;
	public bool dropUniform;
	public float raycastsightdistance;
	public bool hasAlertAI;
	public int aiID;
	public int[] guardsIDs;
	public bool canReportToGuards;
	public Transform targetCellposition;
	public float ActivateAfter;
	public bool is_need_to_chase;
}
