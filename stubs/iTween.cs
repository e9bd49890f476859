// Stand-in for iTween, the outside tween script: ScaleTo and MoveTo, on a linear curve, with an
// oncomplete message. Each tween is a component on the object it moves.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves or scales an object linearly each Update, then removes itself and sends oncomplete; unlike
/// iTween, easetype and delay are ignored here.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce }

	bool scale, local, ignoreTimeScale;
	Vector3 from, to;
	float time, elapsed;
	string oncomplete;
	GameObject oncompleteTarget;

	// Pairs the arguments as they are given.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Reads "x" and "y"; z stays.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		// Unlike iTween, a "z" or "scale" argument is ignored in this stub.
		Vector3 to = target.transform.localScale;
		if (Get(args, "x") != null) to.x = Convert.ToSingle(Get(args, "x"));
		if (Get(args, "y") != null) to.y = Convert.ToSingle(Get(args, "y"));
		Launch(target, args, true, false, target.transform.localScale, to);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = Get(args, "islocal") is bool && (bool)Get(args, "islocal");
		Launch(target, args, false, local, local ? target.transform.localPosition : target.transform.position, (Vector3)Get(args, "position"));
	}

	static void Launch(GameObject target, Hashtable args, bool scale, bool local, Vector3 from, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.local = local;
		tween.from = from;
		tween.to = to;
		tween.time = Get(args, "time") != null ? Convert.ToSingle(Get(args, "time")) : 1;
		tween.ignoreTimeScale = Get(args, "ignoretimescale") is bool && (bool)Get(args, "ignoretimescale");
		tween.oncomplete = Get(args, "oncomplete") as string;
		tween.oncompleteTarget = Get(args, "oncompletetarget") as GameObject ?? target;
	}

	// Keys match whatever their case.
	static object Get(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (e.Key is string && string.Equals((string)e.Key, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	public void Update()
	{
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
		Vector3 v = from + (to - from) * f;
		if (scale) transform.localScale = v;
		else if (local) transform.localPosition = v;
		else transform.position = v;
		if (f < 1) return;
		Destroy(this);
		if (oncomplete != null) oncompleteTarget.SendMessage(oncomplete);
	}
}
