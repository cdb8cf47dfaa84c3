// Replacement for the LeanTween tween library: tweens that advance with the engine's frames, end exactly on their
// target, then call their completion. A hidden object's Update drives them, as the library's own does.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeSpring }

public class LTDescr
{
	internal GameObject target;
	internal float time, elapsed;
	internal bool begun;
	internal Func<Vector3> read;
	internal Action<Vector3> write;
	internal Vector3 from, to;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	/// <summary>Only how the values move between the ends; the end is the same.</summary>
	public LTDescr setEase(LeanTweenType ease) { return this; }

	/// <summary>Moves on by the frame's time; returns true once finished.</summary>
	internal bool Advance(float deltaTime)
	{
		if (!begun) {
			begun = true;
			from = read();
		}
		elapsed += deltaTime;
		bool done = elapsed >= time - 1e-5f;
		write(done ? to : Vector3.Lerp(from, to, elapsed / time));
		return done;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray()) {
			if (!tweens.Contains(d)) continue;
			if (!d.target) {
				tweens.Remove(d);
			} else if (d.Advance(Time.deltaTime)) {
				tweens.Remove(d);
				if (d.onComplete != null) d.onComplete();
			}
		}
	}

	static LTDescr Add(GameObject go, float time, Vector3 to, Func<Vector3> read, Action<Vector3> write)
	{
		if (!runner) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr d = new LTDescr { target = go, time = time, to = to, read = read, write = write };
		runner.tweens.Add(d);
		return d;
	}

	/// <summary>Fades the object's sprite; an object without one just waits the time.</summary>
	public static LTDescr alpha(GameObject go, float to, float time)
	{
		tk2dSprite s = go.GetComponent<tk2dSprite>();
		return Add(go, time, new Vector3(to, 0, 0),
			() => new Vector3(s ? s.color.a : to, 0, 0),
			v => { if (s) s.color.a = v.x; });
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, new Vector3(to, 0, 0), () => new Vector3(t.localPosition.x, 0, 0),
			v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, new Vector3(to, 0, 0), () => new Vector3(t.localPosition.y, 0, 0),
			v => t.localPosition = new Vector3(t.localPosition.x, v.x, t.localPosition.z));
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, to, () => t.localPosition, v => t.localPosition = v);
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, to, () => t.position, v => t.position = v);
	}

	/// <summary>Turns the local z angle from its current value to the given one, the way the numbers go.</summary>
	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, new Vector3(to, 0, 0), () => new Vector3(t.localEulerAngles.z, 0, 0),
			v => t.localEulerAngles = new Vector3(t.localEulerAngles.x, t.localEulerAngles.y, v.x));
	}

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, to, () => t.localEulerAngles, v => t.localEulerAngles = v);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, to, () => t.localScale, v => t.localScale = v);
	}

	/// <summary>Stops the object's tweens; their completions never run.</summary>
	public static void cancel(GameObject go)
	{
		if (runner) runner.tweens.RemoveAll(d => d.target == go);
	}
}
