/*
 * Holds a civilian id and a movement type, either WALK or RUN.
 */
using UnityEngine;

public class Civilians_requirements : MonoBehaviour {
	public enum movement_type {
		WALK,
		RUN
	}

	public int civID;
	public movement_type type;
}
