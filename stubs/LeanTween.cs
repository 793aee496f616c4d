// Stand-in for the LeanTween plug-in: tweens run linearly on frames (easing is drawing, left out),
// driven by the Update of a hidden object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeInBack, easeSpring, easeInOutCubic }

public class LTDescr
{
	internal GameObject target;
	internal float time, delay, passed;
	internal bool pingPong, estimated;
	internal Func<LTDescr, Action<float>> begin;
	internal Action<float> apply;
	internal Action onComplete;
	internal object onUpdateParam;

	/// <summary>
	/// The ease type is ignored in this stub, so every tween moves linearly, unlike LeanTween,
	/// which shapes progress by the chosen curve.
	/// </summary>
	public LTDescr setEase(LeanTweenType easeType) { return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { estimated = useEstimatedTime; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }

	// Advances the tween; true once it has finished.
	internal bool Step(float dt)
	{
		if (delay > 0f) { delay -= dt; return false; }
		if (apply == null) apply = begin(this);
		passed += dt;
		float cycle = pingPong ? passed % (2f * time) : Math.Min(passed, time);
		float p = time <= 0f ? 1f : cycle <= time ? cycle / time : 2f - cycle / time;
		apply(p);
		if (pingPong || passed < time) return false;
		if (onComplete != null) onComplete();
		return true;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween driver;
	readonly List<LTDescr> tweens = new List<LTDescr>();
	float lastRealtime;

	static LTDescr add(GameObject gameObject, float time, Func<LTDescr, Action<float>> begin)
	{
		if (!driver)
		{
			var go = new GameObject("~LeanTween");
			DontDestroyOnLoad(go);
			driver = go.AddComponent<LeanTween>();
			driver.lastRealtime = Time.realtimeSinceStartup;
		}
		var tween = new LTDescr { target = gameObject, time = time, begin = begin };
		driver.tweens.Add(tween);
		return tween;
	}

	static Vector3 lerp(Vector3 from, Vector3 to, float p) { return from + (to - from) * p; }

	// Moves one axis (x or y) of the position, leaving the others to whatever else moves them.
	static LTDescr axis(GameObject gameObject, float time, bool local, bool isX, float to)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, d =>
		{
			Vector3 start = local ? t.localPosition : t.position;
			float from = isX ? start.x : start.y;
			return p =>
			{
				Vector3 v = local ? t.localPosition : t.position;
				if (isX) v.x = from + (to - from) * p; else v.y = from + (to - from) * p;
				if (local) t.localPosition = v; else t.position = v;
			};
		});
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return axis(gameObject, time, true, true, to); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return axis(gameObject, time, true, false, to); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return axis(gameObject, time, false, true, to); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return axis(gameObject, time, false, false, to); }

	static LTDescr vector(GameObject gameObject, float time, Vector3 to, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, d => { Vector3 from = get(t); return p => set(t, lerp(from, to, p)); });
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, to, t => t.position, (t, v) => t.position = v); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, to, t => t.localPosition, (t, v) => t.localPosition = v); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, to, t => t.localScale, (t, v) => t.localScale = v); }
	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return vector(gameObject, time, to, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v); }

	public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
	{
		return add(gameObject, time, d => p => callOnUpdate(from + (to - from) * p, d.onUpdateParam));
	}

	/// <summary>Stops every tween of the object where it stands, without completing it.</summary>
	public static void cancel(GameObject gameObject)
	{
		if (driver) driver.tweens.RemoveAll(t => t.target == gameObject);
	}

	void Update()
	{
		float real = Time.realtimeSinceStartup - lastRealtime;
		lastRealtime = Time.realtimeSinceStartup;
		foreach (LTDescr tween in tweens.ToArray())
			if (tweens.Contains(tween) && (!tween.target || tween.Step(tween.estimated ? real : Time.deltaTime)))
				tweens.Remove(tween);
	}
}
