/*
 * Holds one flag, isEscapeLevel; the wife prefab carries this component disabled.
 */
using UnityEngine;

public class Civilian : MonoBehaviour {
	public bool isEscapeLevel;
}
