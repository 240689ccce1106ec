/*
 * Each time the object is enabled, it starts at full size and shrinks by one minus the animation
 * curve over duration seconds, then calls Recycle on itself.
 */
using System.Collections;
using UnityEngine;

public class Explosion : MonoBehaviour {
  public AnimationCurve animationCurve;
  public float duration;

  void OnEnable() {
    StartCoroutine(Shrink());
  }

  IEnumerator Shrink() {
    transform.localScale = Vector3.one;
    float elapsed = 0;
    while (elapsed < duration) {
      float scale = 1 - animationCurve.Evaluate(elapsed/duration);
      transform.localScale = new Vector3(scale, scale, scale);
      elapsed += Time.deltaTime;
      yield return 0;
    }

    this.Recycle();
  }
}
