/*
 * An empty component; the player carries it disabled.
 */
using UnityEngine;

public class LookAtStickMAn : MonoBehaviour {
}
