/*
 * Holds a list of point transforms and a movement speed; the civilian prefab carries it.
 */
using UnityEngine;

public class CivilianPetrol : MonoBehaviour {
	public Transform[] points;
	public float movementSpeed;
}
