// Stand-in for iTween, which can't be had here: MoveTo and ScaleTo move an object's position or scale
// over game time, after a delay, from where it is then to the exact target, easing linearly, once or
// in a loop. A new tween of one kind replaces the one of that kind running on the object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBounce, easeInOutBounce, easeInOutSine, easeInOutQuart }

	static List<iTween> running = new List<iTween> ();

	string kind;
	Hashtable args;
	float time, delay, clock;
	bool moving;
	Vector3 from, to;

	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < pairs.Length; i += 2)
			hash [pairs [i]] = pairs [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "MoveTo", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "ScaleTo", args);
	}

	public static void Stop (GameObject target, string kind)
	{
		foreach (iTween t in running.ToArray ())
			if (!t || t.gameObject == target && t.kind == kind)
				t.End ();
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		Stop (target, kind);
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.time = Number (args, "time");
		t.delay = Number (args, "delay");
		running.Add (t);
	}

	static float Number (Hashtable args, string key)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : 0;
	}

	void End ()
	{
		enabled = false;
		running.Remove (this);
		Destroy (this);
	}

	Vector3 Value
	{
		get { return kind == "MoveTo" ? transform.position : transform.localScale; }
		set {
			if (kind == "MoveTo")
				transform.position = value;
			else
				transform.localScale = value;
		}
	}

	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (!moving) {
			moving = true;
			from = Value;
			to = kind == "ScaleTo" ? (Vector3)args ["scale"] : new Vector3 (args.Contains ("x") ? Number (args, "x") : from.x, args.Contains ("y") ? Number (args, "y") : from.y, from.z);
		}
		clock += Time.deltaTime;
		float k = time > 0 ? Math.Min (clock / time, 1) : 1;
		Value = new Vector3 (from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		if (k < 1)
			return;
		clock = 0;
		if ((string)args ["looptype"] == "pingpong") {
			Vector3 back = from;
			from = to;
			to = back;
		} else if ((string)args ["looptype"] != "loop")
			End ();
	}
}
