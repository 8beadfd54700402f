// Stand-in for Unity's coroutine scheduler and Invoke timers (internal; driven by the player loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			running.Add(c);
			Resume(c);
			return c;
		}

		static bool OwnerAlive(Coroutine c)
		{
			return !c.owner.destroyed && c.owner.gameObject.activeInHierarchy;
		}

		static void Resume(Coroutine c)
		{
			while (true)
			{
				if (c.done)
					return;
				if (!OwnerAlive(c))
				{
					Finish(c);
					return;
				}
				bool more;
				try
				{
					more = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
				}
				if (c.done)
					return;
				if (!more)
				{
					Finish(c);
					return;
				}
				if (!SetWait(c, c.routine.Current))
					return;
			}
		}

		// Returns true when the coroutine may go on at once (its nested routine already ended).
		static bool SetWait(Coroutine c, object y)
		{
			c.waitObj = null;
			c.frame = Time.frameCount;
			if (y is WaitForSeconds)
			{
				c.wait = Coroutine.Wait.Seconds;
				c.until = Time.Clock + ((WaitForSeconds)y).seconds;
			}
			else if (y is WaitForFixedUpdate)
				c.wait = Coroutine.Wait.Fixed;
			else if (y is WaitForEndOfFrame)
				c.wait = Coroutine.Wait.EndOfFrame;
			else if (y is IEnumerator || y is Coroutine)
			{
				Coroutine child = y as Coroutine;
				if (child == null)
				{
					child = new Coroutine { owner = c.owner, routine = (IEnumerator)y };
					running.Add(child);
					Resume(child);
				}
				if (child.done)
					return true;
				c.wait = Coroutine.Wait.Child;
				c.waitObj = child;
				child.waiter = c;
			}
			else if (y is YieldInstruction && ((YieldInstruction)y).KeepWaiting)
			{
				c.wait = Coroutine.Wait.Async;
				c.waitObj = y;
			}
			else
				c.wait = Coroutine.Wait.NextFrame;
			return false;
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			running.Remove(c);
			Coroutine w = c.waiter;
			c.waiter = null;
			if (w != null && !w.done && w.waitObj == c)
				Resume(w);
		}

		// Resumes the coroutines whose wait of this kind is over.
		internal static void Run(Coroutine.Wait stage)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done)
					continue;
				if (!OwnerAlive(c))
				{
					Finish(c);
					continue;
				}
				bool go;
				switch (c.wait)
				{
					case Coroutine.Wait.NextFrame:
						go = stage == Coroutine.Wait.NextFrame && Time.frameCount > c.frame;
						break;
					case Coroutine.Wait.Seconds:
						go = stage == Coroutine.Wait.NextFrame && Time.frameCount > c.frame && Time.Clock + Time.Slack >= c.until;
						break;
					case Coroutine.Wait.Async:
						go = stage == Coroutine.Wait.NextFrame && !((YieldInstruction)c.waitObj).KeepWaiting;
						break;
					default:
						go = c.wait == stage && stage != Coroutine.Wait.Child;
						break;
				}
				if (go)
					Resume(c);
			}
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine, Coroutine co, string methodName)
		{
			foreach (Coroutine c in running.ToArray())
				if (c.owner == (object)owner && (c == (object)co || (routine != null && c.routine == routine) || (methodName != null && c.methodName == methodName)))
					Finish(c);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in running.ToArray())
				if (c.owner == (object)owner)
					Finish(c);
		}

		internal static void Clear()
		{
			running.Clear();
		}
	}

	internal static class Invokes
	{
		class Entry
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double time;
			internal float repeat;
		}

		static readonly List<Entry> list = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
		{
			list.Add(new Entry { owner = owner, method = method, time = Time.Clock + delay, repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			list.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return list.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		internal static void Clear()
		{
			list.Clear();
		}

		internal static void Run()
		{
			foreach (Entry e in list.ToArray())
			{
				if (!list.Contains(e) || Time.Clock + Time.Slack < e.time)
					continue;
				if (e.owner.destroyed)
				{
					list.Remove(e);
					continue;
				}
				if (e.repeat > 0f)
					e.time += e.repeat;
				else
					list.Remove(e);
				Messages.CallByName(e.owner, e.method, null);
			}
		}
	}
}
