/*
 * Inspector data only: an array of GameObjects and one parent GameObject reference.
 */
using UnityEngine;

public class cartDrive : MonoBehaviour {
	public GameObject[] navMash_obst;
	public GameObject parentObj;
}
