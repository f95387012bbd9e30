// Stand-in for the cut-scene timeline plug-in: track groups and the timeline items (events and actions) they hold.
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
	public class TrackGroup : MonoBehaviour { }

	public class ActorTrackGroup : TrackGroup
	{
		public Transform Actor;
	}

	/// <summary>An item on the timeline, owned by the nearest Cutscene above it.</summary>
	public class TimelineItem : MonoBehaviour
	{
		/// <summary>Time in seconds from the start of the cut-scene at which the item fires.</summary>
		public float Firetime;
		Cutscene mCutscene;
		bool mFired;

		public Cutscene Cutscene
		{
			get
			{
				for (Transform t = transform; mCutscene == null && t != null; t = t.parent)
				{
					mCutscene = t.GetComponent<Cutscene>();
				}
				return mCutscene;
			}
		}

		internal virtual float EndTime { get { return Firetime; } }

		public virtual void Stop() { }

		internal virtual void Advance(float time, float deltaTime)
		{
			if (mFired || time < Firetime) return;
			mFired = true;
			Fire();
		}

		internal virtual void Rewind()
		{
			if (!mFired) return;
			mFired = false;
			Unfire();
		}

		internal virtual void Fire() { }
		internal virtual void Unfire() { }
	}

	public class CinemaGlobalEvent : TimelineItem
	{
		public virtual void Trigger() { }
		public virtual void Reverse() { }

		internal override void Fire() { Trigger(); }
		internal override void Unfire() { Reverse(); }
	}

	/// <summary>An event played on each actor of the ActorTrackGroup above it.</summary>
	public class CinemaActorEvent : TimelineItem
	{
		ActorTrackGroup mGroup;

		public ActorTrackGroup ActorTrackGroup
		{
			get
			{
				for (Transform t = transform; mGroup == null && t != null; t = t.parent)
				{
					mGroup = t.GetComponent<ActorTrackGroup>();
				}
				return mGroup;
			}
		}

		public List<Transform> GetActors()
		{
			var actors = new List<Transform>();
			if (ActorTrackGroup != null && ActorTrackGroup.Actor != null) actors.Add(ActorTrackGroup.Actor);
			return actors;
		}

		public virtual void Trigger(GameObject actor) { }
		public virtual void Reverse(GameObject actor) { }

		internal override void Fire()
		{
			foreach (Transform actor in GetActors()) Trigger(actor.gameObject);
		}

		internal override void Unfire()
		{
			foreach (Transform actor in GetActors()) Reverse(actor.gameObject);
		}
	}

	/// <summary>An action lasting Duration seconds: Trigger at its start, UpdateTime while it runs, End after it.</summary>
	public class CinemaGlobalAction : TimelineItem
	{
		public float Duration;
		int mPhase;	// 0: not started, 1: running, 2: ended

		internal override float EndTime { get { return Firetime + Duration; } }

		public virtual void Trigger() { }
		public virtual void ReverseTrigger() { }
		public virtual void UpdateTime(float time, float deltaTime) { }
		public virtual void SetTime(float time, float deltaTime) { }
		public virtual void End() { }
		public virtual void ReverseEnd() { }

		internal override void Advance(float time, float deltaTime)
		{
			if (mPhase == 0 && time >= Firetime)
			{
				mPhase = 1;
				Trigger();
			}
			if (mPhase != 1) return;
			if (time >= Firetime + Duration)
			{
				mPhase = 2;
				End();
			}
			else
			{
				UpdateTime(time - Firetime, deltaTime);
			}
		}

		internal override void Rewind()
		{
			if (mPhase == 2)
			{
				mPhase = 1;
				ReverseEnd();
			}
			if (mPhase == 1)
			{
				mPhase = 0;
				ReverseTrigger();
			}
		}
	}

	/// <summary>A camera shot: its camera object is on while the shot runs.</summary>
	public class CinemaShot : CinemaGlobalAction
	{
		public Camera shotCamera;

		public override void Trigger() { SetCamera(true); }
		public override void End() { SetCamera(false); }
		public override void ReverseTrigger() { SetCamera(false); }
		public override void ReverseEnd() { SetCamera(true); }
		public override void Stop() { SetCamera(false); }

		void SetCamera(bool active)
		{
			if (shotCamera != null) shotCamera.gameObject.SetActive(active);
		}
	}
}
