/*
 * Inspector data only: two GameObject references, the golf cart and EnemyColRef.
 */
using UnityEngine;

public class golfCartPrefab : MonoBehaviour {
	public GameObject GolfCart;
	public GameObject EnemyColRef;
}
