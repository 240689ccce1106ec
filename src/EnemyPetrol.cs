/*
 * Holds a list of point transforms; each guard prefab carries one.
 */
using UnityEngine;

public class EnemyPetrol : MonoBehaviour {
	public Transform[] points;
}
