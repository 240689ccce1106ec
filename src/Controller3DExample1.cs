/*
 * Shows only the equipped weapon: weapons[equipped - 1] is activated and the rest deactivated, and
 * an equipped value of 0 or less changes nothing.
 */
using UnityEngine;

public class Controller3DExample1 : MonoBehaviour {
	public GameObject[] weapons;
	public Transform Target;
	public NavMeshAgent Agent;

	void Awake () {
		refreshWeapon();
	}
	
	public void refreshWeapon () {
		int weaponId = PreferenceManager.getItemEquipped() - 1;
		if(weaponId > -1) {
			weapons[weaponId].SetActive(true);

			for(int i=0; i < weapons.Length; i++) {
				if(i != weaponId) {
					weapons[i].SetActive(false);
				}
			}
		}
	}
	
	public void togglePosition(){
	}

	void Start () {
	}
	
	void Update () {
	}
}
