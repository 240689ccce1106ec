/*
 * Holds one public list of point transforms.
 */
using UnityEngine;

public class PetrolPositions : MonoBehaviour {
	public Transform[] PetrolPositionsList;
}
