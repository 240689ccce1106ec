// Stands in for the LeanTween asset: real tweens of local x/y, position and x/y rotation (world angles, as LeanTween's),
// advanced every frame on scaled time (unscaled with estimated time), with ping-pong loops and an end callback.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour {
	static LeanTween runner;
	static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add (GameObject target, float to, float time, Func<Transform, float> get, Action<Transform, float> set) {
		if (!runner) {
			tweens.Clear();
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		}
		var tween = new LTDescr { target = target, to = to, time = time, get = get, set = set };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr moveLocalX (GameObject target, float to, float time) {
		return Add(target, to, time, t => t.localPosition.x, (t, v) => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z));
	}

	public static LTDescr moveLocalY (GameObject target, float to, float time) {
		return Add(target, to, time, t => t.localPosition.y, (t, v) => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z));
	}

	public static LTDescr rotateX (GameObject target, float to, float time) {
		return Add(target, to, time, t => t.eulerAngles.x, (t, v) => t.eulerAngles = new Vector3(v, t.eulerAngles.y, t.eulerAngles.z));
	}

	public static LTDescr rotateY (GameObject target, float to, float time) {
		return Add(target, to, time, t => t.eulerAngles.y, (t, v) => t.eulerAngles = new Vector3(t.eulerAngles.x, v, t.eulerAngles.z));
	}

	/// <summary>Moves the world position: three tweens of one clock, one an axis.</summary>
	public static LTDescr move (GameObject target, Vector3 to, float time) {
		Add(target, to.x, time, t => t.position.x, (t, v) => t.position = new Vector3(v, t.position.y, t.position.z));
		Add(target, to.y, time, t => t.position.y, (t, v) => t.position = new Vector3(t.position.x, v, t.position.z));
		return Add(target, to.z, time, t => t.position.z, (t, v) => t.position = new Vector3(t.position.x, t.position.y, v));
	}

	void Update () {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (!tween.target) {
				tweens.Remove(tween);
			} else if (tween.Advance(tween.estimated ? Time.unscaledDeltaTime : Time.deltaTime)) {
				tweens.Remove(tween);
				tween.onComplete?.Invoke();
			}
		}
	}
}

public class LTDescr {
	internal GameObject target;
	internal float from, to, time, passed;
	internal bool started, pingPong, estimated;
	internal Func<Transform, float> get;
	internal Action<Transform, float> set;
	internal Action onComplete;

	/// <summary>Moves the value on by dt; true once a tween that does not loop has ended.</summary>
	internal bool Advance (float dt) {
		if (!started) {
			started = true;
			from = get(target.transform);
		}
		passed += dt;
		float t = time > 0 ? passed / time : 1;
		if (pingPong) {
			t %= 2;
			set(target.transform, from + (to - from) * (t > 1 ? 2 - t : t));
			return false;
		}
		set(target.transform, from + (to - from) * Mathf.Clamp01(t));
		return t >= 1;
	}

	public LTDescr setLoopPingPong () {
		pingPong = true;
		return this;
	}

	public LTDescr setUseEstimatedTime (bool useEstimatedTime) {
		estimated = useEstimatedTime;
		return this;
	}

	public LTDescr setOnComplete (Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}
}
