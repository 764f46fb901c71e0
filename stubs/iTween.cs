// Stand-in for iTween, the tween library (outside code): a small working replacement written from
// its callers in src/. A tween is an iTween component on its object while it runs or is paused.
// Every ease type runs on a linear curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeInBack,
		easeOutBack,
		easeInBounce,
		easeOutBounce,
		easeInCubic,
		easeOutSine,
		easeOutElastic
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	string kind;
	Hashtable args;
	bool paused;
	bool running;
	float delay;
	float elapsed;
	float duration;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.paused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.paused = false;
	}

	/// <summary>
	/// A new tween replaces the one of the same kind on the object. Keys are read in any case.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.kind == kind)
				Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable();
		foreach (DictionaryEntry e in args)
			tween.args[((string)e.Key).ToLowerInvariant()] = e.Value;
		tween.delay = tween.Number("delay", 0);
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool IsLocal
	{
		get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	}

	Vector3 Value
	{
		get
		{
			if (kind == "scale")
				return transform.localScale;
			if (kind == "rotate")
				return transform.localRotation.eulerAngles;
			return IsLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "rotate")
				transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (IsLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	/// <summary>
	/// Start values are taken when the delay ends; speed is units, or degrees, a second.
	/// </summary>
	void Begin()
	{
		running = true;
		from = Value;
		to = args.ContainsKey("position") ? (Vector3)args["position"] : from;
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		duration = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
	}

	void Update()
	{
		if (paused)
			return;
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0.0001f)
				return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
		if (t < 1)
		{
			Value = from + (to - from) * t;
			return;
		}
		Value = to;
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none)
		{
			Destroy(this);
		}
		else
		{
			elapsed = 0;
			if (loop == LoopType.pingPong)
			{
				Vector3 back = from;
				from = to;
				to = back;
			}
		}
		string message = args["oncomplete"] as string;
		if (!string.IsNullOrEmpty(message))
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}
}
