/*
 * Holds the current hint number; it sits on the HUD object.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour {
	public int currentHintnumber;
}
