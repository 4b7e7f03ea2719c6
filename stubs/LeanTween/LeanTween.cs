// Stand-in for the LeanTween package: tweens that really run, frame by frame, with the three eases
// the scripts use, loops, delays and completion callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub has only three eases, unlike the real LeanTweenType, which also has many others such
/// as linear and easeOutQuad.
/// </summary>
public enum LeanTweenType { easeInBack, easeOutBack, easeInOutExpo }

public class LTDescr
{
	public Action onComplete;
	internal GameObject target;
	internal float time, passed, delay;
	internal bool pingPong, clamp, realTime, begun, reversed, eased;
	internal LeanTweenType ease;
	internal Action begin;
	internal Action<float> apply;

	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setLoopClamp() { clamp = true; return this; }
	public LTDescr setEase(LeanTweenType type) { ease = type; eased = true; return this; }
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { realTime = useEstimatedTime; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }

	internal float Eased(float r)
	{
		const float s = 1.70158f;
		if (!eased) return r;
		switch (ease)
		{
			case LeanTweenType.easeInBack: return r * r * ((s + 1) * r - s);
			case LeanTweenType.easeOutBack: r -= 1; return r * r * ((s + 1) * r + s) + 1;
			default:
				if (r <= 0 || r >= 1) return r;
				return r < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * r - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * r + 10);
		}
	}

	/// <summary>Advances one frame; false once the tween is over.</summary>
	internal bool Step()
	{
		if (!target) return false;
		float dt = realTime ? Host.FrameTime : Time.deltaTime;
		if (delay > 0) { delay -= dt; return true; }
		if (!begun) { begun = true; begin(); }
		passed += dt;
		float r = time > 0 ? Math.Min(passed / time, 1f) : 1f;
		apply(Eased(reversed ? 1 - r : r));
		if (r < 1) return true;
		passed = 0;
		if (pingPong) { reversed = !reversed; return true; }
		if (clamp) return true;
		if (onComplete != null) onComplete();
		return false;
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween()
	{
		Host.Ticked += Update;
		Host.Resetting += tweens.Clear;
	}

	static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			bool going = false;
			try { going = d.Step(); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
			if (!going) tweens.Remove(d);
		}
	}

	static LTDescr Add(GameObject go, float time, Action begin, Action<float> apply)
	{
		LTDescr d = new LTDescr { target = go, time = time, begin = begin, apply = apply };
		tweens.Add(d);
		return d;
	}

	static LTDescr Vector(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to)
	{
		Vector3 from = Vector3.zero, end = Vector3.zero;
		return Add(go, time, () => { from = get(); end = to(from); }, r => set(Vector3.LerpUnclamped(from, end, r)));
	}

	public static LTDescr value(GameObject go, Action<float> callback, float from, float to, float time)
	{
		return Add(go, time, () => { }, r => callback(from + (to - from) * r));
	}

	public static LTDescr value(GameObject go, Action<Color> callback, Color from, Color to, float time)
	{
		return Add(go, time, () => { }, r => callback(Color.Lerp(from, to, r)));
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		return Vector(go, time, () => go.transform.localScale, v => go.transform.localScale = v, v => to);
	}

	public static LTDescr scaleX(GameObject go, float to, float time)
	{
		return Vector(go, time, () => go.transform.localScale, v => go.transform.localScale = v, v => new Vector3(to, v.y, v.z));
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		return Vector(go, time, () => go.transform.position, v => go.transform.position = v, v => to);
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		return Vector(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, v => to);
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		return Vector(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, v => new Vector3(to, v.y, v.z));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		return Vector(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, v => new Vector3(v.x, to, v.z));
	}

	static LTDescr Rotate(GameObject go, float time, int axis, float to)
	{
		float from = 0;
		return Add(go, time, () => from = Axis(go.transform.localEulerAngles, axis), r =>
		{
			Vector3 e = go.transform.localEulerAngles;
			float angle = from + (to - from) * r;
			go.transform.localEulerAngles = new Vector3(axis == 0 ? angle : e.x, axis == 1 ? angle : e.y, axis == 2 ? angle : e.z);
		});
	}

	static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

	public static LTDescr rotateX(GameObject go, float to, float time) { return Rotate(go, time, 0, to); }
	public static LTDescr rotateY(GameObject go, float to, float time) { return Rotate(go, time, 1, to); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { return Rotate(go, time, 2, to); }
}
