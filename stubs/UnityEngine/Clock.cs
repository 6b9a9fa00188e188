// The stand-in engine's own clock (not Unity's API), for the host and tests: it runs frames of a
// fixed length, sends taps, and resets the engine for a fresh start.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Clock
	{
		const double Frame = 0.02;
		internal class Call { public MonoBehaviour script; public string method; public double due; }
		internal class Tween { public double start; public float duration; public Action<float> step; }

		internal static double time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Tween> tweens = new List<Tween>();

		// Each frame runs pending Starts, then the due Invokes in time order, then the tweens.
		public static void Advance(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / Frame); frame > 0; frame--)
			{
				foreach (MonoBehaviour script in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => !s.started).ToList())
				{
					script.started = true;
					script.Send("Start");
				}
				time += Frame;
				Call due;
				while ((due = invokes.Where(c => c.due <= time + 1e-4).OrderBy(c => c.due).FirstOrDefault()) != null)
				{
					invokes.Remove(due);
					if (due.script) due.script.Send(due.method);
				}
				foreach (Tween tween in tweens.ToList())
				{
					double elapsed = time - tween.start;
					float progress = elapsed >= tween.duration - 1e-4 ? 1f : (float)(elapsed / tween.duration);
					tween.step(progress);
					if (progress >= 1) tweens.Remove(tween);
				}
			}
		}

		internal static void AddTween(float duration, Action<float> step)
		{
			tweens.Add(new Tween { start = time, duration = duration, step = step });
		}

		public static void Tap(GameObject target)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				script.Send("OnMouseDown");
		}

		public static void Reset()
		{
			foreach (GameObject obj in objects.ToList())
				Object.Destroy(obj);
			invokes.Clear();
			tweens.Clear();
			PlayerPrefs.DeleteAll();
			time = 0;
			Application.platform = RuntimePlatform.Android;
			Application.loadedLevelName = "Menu";
		}
	}
}
