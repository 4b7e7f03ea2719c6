// Stand-in for the iTween package: RotateBy turns an object by fractions of a full turn over "time"
// seconds, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	class Turn { public GameObject target; public Vector3 degrees; public float time, passed; }

	static List<Turn> turns = new List<Turn>();

	static iTween()
	{
		Host.Ticked += Update;
		Host.Resetting += turns.Clear;
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		// A missing "time" reads as 0, so the whole turn lands on the next tick; real iTween
		// defaults to one second.
		Func<string, float> get = key => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
		turns.Add(new Turn { target = target, degrees = new Vector3(get("x"), get("y"), get("z")) * 360f, time = get("time") });
	}

	static void Update()
	{
		foreach (Turn t in turns.ToArray())
		{
			float step = t.time > 0 ? Math.Min(Time.deltaTime, t.time - t.passed) / t.time : 1f;
			t.passed += Time.deltaTime;
			if (t.target) t.target.transform.localEulerAngles = t.target.transform.localEulerAngles + t.degrees * step;
			if (!t.target || t.passed >= t.time) turns.Remove(t);
		}
	}
}
