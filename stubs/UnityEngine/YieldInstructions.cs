// Stand-in for Unity's yield instructions: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, AsyncOperation.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
		// True while a coroutine that yielded this must keep waiting.
		internal virtual bool KeepWaiting
		{
			get { return false; }
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal Coroutine waiter;
		internal Wait wait;
		internal double until;
		internal int frame;
		internal object waitObj;

		internal enum Wait
		{
			NextFrame,
			Seconds,
			Fixed,
			EndOfFrame,
			Child,
			Async
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float prog;
		bool allowActivation = true;

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return prog; }
		}

		public bool allowSceneActivation
		{
			get { return allowActivation; }
			set { allowActivation = value; }
		}

		internal override bool KeepWaiting
		{
			get { return !done; }
		}
	}
}
