/*
 * Holds one integer checkpoint type; the escape checkpoint object carries it.
 */
using UnityEngine;

public class EnableEscapeCheckPointType : MonoBehaviour {
	public int CheckPointType;
}
