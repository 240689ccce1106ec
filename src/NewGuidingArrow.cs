/*
 * An empty component; the player's GuidingArrow child carries it.
 */
using UnityEngine;

public class NewGuidingArrow : MonoBehaviour {
}
