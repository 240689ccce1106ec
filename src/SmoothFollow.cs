/*
 * Inspector data only: a target Transform, two floats and a golf-cart flag.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance;
	public float height;
	public bool isGolfCart;
}
