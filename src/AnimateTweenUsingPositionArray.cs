using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour {
	public Vector3[] positions;
	public float time = 0.5f;

	/// <summary>
	/// Slides the panel to its index-th local position on unscaled time, so it moves while the
	/// game is paused.
	/// </summary>
	public void MoveToPostion (int index) {
		MoveToPostion(index, true, time);
	}

	public void MoveToPostion (int index, bool useEstimatedTime, float time) {
		LeanTween.moveLocalX(gameObject, positions[index].x, time).setUseEstimatedTime(useEstimatedTime);
		LeanTween.moveLocalY(gameObject, positions[index].y, time).setUseEstimatedTime(useEstimatedTime);
	}
}
