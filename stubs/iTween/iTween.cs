// Stand-in for iTween: MoveTo, RotateTo and ScaleTo move, turn or scale a GameObject to the given "x", "y", "z" over
// "time" seconds after "delay" (local when "islocal"), eased by "easetype", then SendMessage "oncomplete" to
// "oncompletetarget" (or the object itself).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInBack, easeOutBack, easeOutBounce }

	private enum Kind { Move, Rotate, Scale }

	private Kind kind;
	private Hashtable args;
	private float time = 1f;
	private float delayLeft;
	private float elapsed;
	private bool running;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind)
			{
				old.enabled = false;
				Destroy(old);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		// Only "time" sets the duration. "speed", which iTween also accepts, is ignored here, and
		// the duration then stays at 1 second.
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delayLeft = Convert.ToSingle(args["delay"]);
	}

	private bool IsLocal { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	private Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			if (kind == Kind.Rotate) return IsLocal ? transform.localEulerAngles : transform.eulerAngles;
			return IsLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotate && IsLocal) transform.localEulerAngles = value;
			else if (kind == Kind.Rotate) transform.eulerAngles = value;
			else if (IsLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	private void Begin()
	{
		running = true;
		from = Current;
		to = from;
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		if (kind == Kind.Rotate)
			from = new Vector3(to.x - Mathf.DeltaAngle(from.x, to.x), to.y - Mathf.DeltaAngle(from.y, to.y), to.z - Mathf.DeltaAngle(from.z, to.z));
	}

	void Update()
	{
		if (delayLeft > 0f)
		{
			delayLeft -= Time.deltaTime;
			return;
		}
		if (!running) Begin();
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Current = Vector3.LerpUnclamped(from, to, Ease(t));
		if (t < 1f) return;
		enabled = false;
		Destroy(this);
		if (!args.Contains("oncomplete")) return;
		GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	private float Ease(float t)
	{
		// With no "easetype" the motion is linear, unlike iTween, whose default ease is
		// easeOutExpo.
		if (!args.Contains("easetype")) return t;
		const float s = 1.70158f;
		// Casts straight to EaseType, so an easetype given as a string, which iTween accepts,
		// throws InvalidCastException here.
		switch ((EaseType)args["easetype"])
		{
			case EaseType.easeInBack:
				return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			default:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
		}
	}
}
