// Replacement of the iTween tween library: the calls the game makes, run linearly on the stand-in
// engine's clock (Clock).
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Animate(target, args, true, false); }
	public static void MoveTo(GameObject target, Hashtable args) { Animate(target, args, false, false); }
	public static void PunchScale(GameObject target, Hashtable args) { Animate(target, args, true, true); }

	static float Value(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The start value is read on the tween's first frame, after any tween ending in that frame.
	static void Animate(GameObject target, Hashtable args, bool scale, bool punch)
	{
		Transform transform = target.transform;
		bool begun = false;
		Vector3 from = new Vector3();
		Clock.AddTween(Value(args, "time", 1f), progress =>
		{
			if (!begun) { from = scale ? transform.localScale : transform.position; begun = true; }
			Vector3 now = from;
			if (punch)
			{
				float swell = (float)Math.Sin(progress * Math.PI);
				now.x += Value(args, "x", 0) * swell;
				now.y += Value(args, "y", 0) * swell;
			}
			else
			{
				now.x += (Value(args, "x", from.x) - from.x) * progress;
				now.y += (Value(args, "y", from.y) - from.y) * progress;
			}
			if (scale) transform.localScale = now; else transform.position = now;
		});
	}
}
