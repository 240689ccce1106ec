using UnityEngine;

public class HudScript : MonoBehaviour {
	public bool missionStarted;
	public float timeToComplete;
	public TextMesh missionText;
	public GameObject levelCompletePanel;

	public void setMissionDetailText (string text) {
		missionText.text = text;
	}

	public void onHealthPicked (float amount) {
		GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>().health += amount;
	}

	public void lvlComplete (bool complete) {
		levelCompletePanel.SetActive(complete);
	}

	/// <summary>
	/// The mission panel's play button: the mission starts and the guards, kids and wife are
	/// switched on.
	/// </summary>
	public void OnPlay () {
		missionStarted = true;
		FindObjectOfType<StickManSpawnManager>().EnableEnemiesAndKids();
	}
}
