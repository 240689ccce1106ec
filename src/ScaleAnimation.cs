/*
 * An empty component with no fields and no behaviour of its own.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour {
}
