// A plain stand-in of the iTween kit, written from how the scripts call it; this is not the kit's
// own code. Every tween is linear (easetype is ignored).
using System.Collections;
using UnityEngine;

/// <summary>
/// One running tween, as a component on the object it moves. Destroying the component stops it.
/// Keys of the Hash: time (seconds, default 1), x/y/z (a missing axis keeps its value), islocal,
/// looptype ("none", "loop", "pingpong"), ignoretimescale, oncomplete (a method name sent with
/// SendMessage at the end of each run) and oncompletetarget (default: the tweened object).
/// </summary>
public class iTween : MonoBehaviour
{
	enum Kind { Scale, Move, Rotate }
	enum Loop { None, Loop, PingPong }

	Kind kind;
	Loop loop;
	bool isLocal, ignoreTimeScale;
	float time = 1f, elapsed;
	Vector3 from, to;
	string onComplete;
	GameObject onCompleteTarget;

	/// <summary>A table of key, value pairs; keys are stored in lower case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }

	/// <summary>
	/// Starts a tween; one already running on the object for the same property is stopped. The
	/// "From" kinds put the object at the given value at once and tween back to where it was.
	/// </summary>
	static void Launch (GameObject target, Hashtable args, Kind kind, bool reverse)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.kind == kind) { old.enabled = false; Destroy(old); }
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = Flag(args, "islocal");
		tween.ignoreTimeScale = Flag(args, "ignoretimescale");
		if (args["time"] != null) tween.time = System.Convert.ToSingle(args["time"]);
		string loopType = (args["looptype"] != null) ? args["looptype"].ToString().ToLowerInvariant() : "none";
		tween.loop = loopType == "loop" ? Loop.Loop : loopType == "pingpong" ? Loop.PingPong : Loop.None;
		tween.onComplete = args["oncomplete"] as string;
		GameObject completeTarget = args["oncompletetarget"] as GameObject;
		tween.onCompleteTarget = (completeTarget != null) ? completeTarget : target;

		Vector3 current = tween.Value;
		Vector3 given = new Vector3(Axis(args, "x", current.x), Axis(args, "y", current.y), Axis(args, "z", current.z));
		// Angles take the short way round.
		if (kind == Kind.Rotate) given = new Vector3(Near(current.x, given.x), Near(current.y, given.y), Near(current.z, given.z));
		tween.from = reverse ? given : current;
		tween.to = reverse ? current : given;
		if (reverse) tween.Value = given;
	}

	static bool Flag (Hashtable args, string key) { return args[key] != null && System.Convert.ToBoolean(args[key]); }
	static float Axis (Hashtable args, string key, float current) { return (args[key] != null) ? System.Convert.ToSingle(args[key]) : current; }
	static float Near (float current, float angle) { return current + (((angle - current) % 360f + 540f) % 360f - 180f); }

	/// <summary>The tweened property of the object.</summary>
	Vector3 Value
	{
		get
		{
			Transform t = transform;
			if (kind == Kind.Scale) return t.localScale;
			if (kind == Kind.Move) return isLocal ? t.localPosition : t.position;
			return isLocal ? t.localEulerAngles : t.eulerAngles;
		}
		set
		{
			Transform t = transform;
			if (kind == Kind.Scale) t.localScale = value;
			else if (kind == Kind.Move) { if (isLocal) t.localPosition = value; else t.position = value; }
			else if (isLocal) t.localEulerAngles = value;
			else t.eulerAngles = value;
		}
	}

	void Update ()
	{
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float percent = (time > 0f) ? Mathf.Clamp01(elapsed / time) : 1f;
		Value = Vector3.Lerp(from, to, percent);
		if (percent < 1f) return;

		if (loop == Loop.None) Destroy(this);
		else
		{
			elapsed = 0f;
			if (loop == Loop.PingPong) { Vector3 end = to; to = from; from = end; }
		}
		if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null) onCompleteTarget.SendMessage(onComplete);
	}
}
