// Stands in for the 2D Toolkit (tk2d) asset: a sprite's colour and a UI progress bar's value, as state.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
}

public class tk2dUIProgressBar : MonoBehaviour {
	public float Value;
}
