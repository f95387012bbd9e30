// Stand-in for the game engine: MonoBehaviour (script component whose life-cycle methods are found by name)
// and the coroutine types (Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted, mOnEnabled;

		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type type, string method)
		{
			if (sMethods.TryGetValue((type, method), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == method && !mi.IsGenericMethod) { m = mi; break; }
			return sMethods[(type, method)] = m;
		}

		internal bool Has(string method) { return Find(GetType(), method) != null; }

		// Calls a life-cycle method if the script has one; an exception is logged and the loop goes on, as the engine does.
		internal object Call(string method)
		{
			MethodInfo m = Find(GetType(), method);
			if (m == null) return null;
			try { return m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			return null;
		}

		internal void Activate()
		{
			if (!mAwoken)
			{
				mAwoken = true;
				Call("Awake");
				if (mDestroyed || !gameObject.activeInHierarchy) return;
			}
			if (enabled && !mOnEnabled) { mOnEnabled = true; Call("OnEnable"); }
		}

		internal void Deactivate()
		{
			StopAllCoroutines();
			if (mOnEnabled) { mOnEnabled = false; Call("OnDisable"); }
		}

		internal override void EnabledChanged()
		{
			if (!mAwoken || mDestroyed || !gameObject.activeInHierarchy) return;
			if (enabled && !mOnEnabled) { mOnEnabled = true; Call("OnEnable"); }
			else if (!enabled && mOnEnabled) { mOnEnabled = false; Call("OnDisable"); }
		}

		/// <summary>Runs the routine up to its first yield now; the loop resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (mGameObject == null || !mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { mOwner = this };
			co.mStack.Push(routine);
			EngineLoop.coroutines.Add(co);
			co.Resume();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in EngineLoop.coroutines) if (co.mOwner == this) co.mDone = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	/// <summary>A running routine: a stack of nested IEnumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal float mWaitUntil;
		internal int mMinFrame;
		internal bool mDone;

		internal bool Ready(bool endOfFrame)
		{
			if (mDone || Time.frameCount < mMinFrame) return false;
			if (mWait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (mWait is WaitForSeconds) return Time.time >= mWaitUntil;
			if (mWait is Coroutine c) return c.mDone;
			if (mWait is AsyncOperation a) return a.isDone;
			return true;
		}

		// A nested IEnumerator runs at once; when it ends, the one below goes on in the same step.
		internal void Resume()
		{
			while (!mDone)
			{
				IEnumerator top = mStack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); mDone = true; return; }
				if (mDone) return;
				if (!moved)
				{
					mStack.Pop();
					if (mStack.Count == 0) { mDone = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator e2 && !(y is Coroutine)) { mStack.Push(e2); continue; }
				mWait = y;
				mMinFrame = Time.frameCount + 1;
				if (y is WaitForSeconds ws) mWaitUntil = Time.time + ws.mSeconds;
				return;
			}
		}
	}
}
