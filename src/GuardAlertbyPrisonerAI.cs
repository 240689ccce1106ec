using System;
using UnityEngine;

public class GuardAlertbyPrisonerAI : MonoBehaviour {
	public int id;
	public int[] guardIDs;
	public bool shouldReportGuard;
	public Transform targetCellposition;

	public void SetupHitCallBack (HealthController healthController) {
		healthController.hitCallBack += OnHit;
	}

	/// <summary>
	/// A hit guard that reports alerts the guards whose id it lists, and they chase.
	/// </summary>
	void OnHit () {
		if (!shouldReportGuard) {
			return;
		}
		foreach (GameObject guard in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			GuardAlertbyPrisonerAI other = guard.GetComponent<GuardAlertbyPrisonerAI>();
			if (other && Array.IndexOf(guardIDs, other.id) >= 0) {
				guard.GetComponent<AIController>().isAlert = true;
				guard.GetComponent<AIController>().isNeedToChase = true;
			}
		}
	}
}
