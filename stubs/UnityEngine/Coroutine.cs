// Stand-in for Unity's coroutines and yield instructions (yield return null, WaitForSeconds, WaitForEndOfFrame,
// nested coroutines, CustomYieldInstruction such as WWW, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction { }

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }

	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public partial class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public partial class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal bool isDoneValue;
		internal float progressValue;
		public bool allowSceneActivation = true;
		public int priority;
		public bool isDone { get { return isDoneValue; } }
		public float progress { get { return progressValue; } }
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waitingOn;
		private float resumeAt;
		private int yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		// Called after Update (endOfFrame false) and after LateUpdate (true).
		internal void Resume(bool endOfFrame)
		{
			if (done || owner.destroyed) return;
			if (yieldFrame == Time.frameCount && !(waitingOn is WaitForEndOfFrame)) return;
			object w = waitingOn;
			// WaitForFixedUpdate has no case of its own in this stub. Like a plain null, it
			// resumes after the next frame's Update pass. Unity resumes it after the next
			// FixedUpdate, so code timed against physics steps runs at frame rate here.
			if (w is WaitForEndOfFrame) { if (!endOfFrame) return; }
			else if (endOfFrame) return;
			else if (w is WaitForSeconds) { if (Time.time < resumeAt) return; }
			else if (w is Coroutine c) { if (!c.done) return; }
			else if (w is AsyncOperation op) { if (!op.isDone) return; }
			else if (w is CustomYieldInstruction cy) { if (cy.keepWaiting) return; }
			Step();
		}

		internal void Step()
		{
			while (!done)
			{
				if (owner.destroyed) { Stop(); return; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
				waitingOn = y;
				yieldFrame = Time.frameCount;
				if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
				return;
			}
		}
	}
}
