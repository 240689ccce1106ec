/*
 * Inspector data only: a single GameObject reference to the other point.
 */
using UnityEngine;

public class fadeToOtherPosition : MonoBehaviour {
	public GameObject other_point;
}
