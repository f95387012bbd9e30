// Stand-in for the cut-scene timeline plug-in: the cut-scene, which plays its timeline items over time.
using System;
using System.Collections.Generic;
using System.Linq;
using CinemaDirector.Helpers;
using UnityEngine;

namespace CinemaDirector
{
	public enum CutsceneItemGenre { GlobalItem, ActorItem }

	[AttributeUsage(AttributeTargets.Class)]
	public class CutsceneItemAttribute : Attribute
	{
		public string Category;
		public string Label;
		public CutsceneItemGenre Genre;

		public CutsceneItemAttribute(string category, string label, CutsceneItemGenre genre)
		{
			Category = category; Label = label; Genre = genre;
		}
	}

	public class CutsceneEventArgs : EventArgs { }

	/// <summary>
	/// Plays the timeline items found under it: each frame the time advances by Time.deltaTime and
	/// items fire at their Firetime; Stop takes the time back to 0, firing the reverse calls.
	/// </summary>
	public class Cutscene : MonoBehaviour
	{
		public enum CutsceneState { Inactive, Playing, Paused }

		/// <summary>Frames per second that Frame counts in.</summary>
		const float FrameRate = 30f;

		/// <summary>Length in seconds; 0 means up to the end of the last item.</summary>
		public float Duration;
		public bool IsLooping;
		public bool CanOptimize = true;
		/// <summary>Mirrored cut: read by the items, it does not change the play direction.</summary>
		public bool IsReverse;
		public bool IsMainCamera;
		public Cutscene ParentCut;
		/// <summary>Called every frame while set and not paused (camera shake).</summary>
		public Action shakeTask;
		/// <summary>Called each time the time has been taken back to 0.</summary>
		public Action OnReverseEnd;
		public event EventHandler<CutsceneEventArgs> CutsceneFinished;

		TimelineItem[] mItems;
		readonly List<RevertInfo> mRevert = new List<RevertInfo>();

		public CutsceneState State { get; private set; }
		public float RunningTime { get; private set; }
		public bool IsPlay { get { return State == CutsceneState.Playing; } }
		public int Frame { get { return (int)(RunningTime * FrameRate); } }
		public static float CutUnscaleDeltaTime { get { return Time.unscaledDeltaTime; } }

		public Camera ShotCamera
		{
			get
			{
				CinemaShot shot = GetComponentInChildren<CinemaShot>(true);
				return shot != null ? shot.shotCamera : null;
			}
		}

		/// <summary>Collects the items once, so Play does not search the hierarchy again.</summary>
		public void Optimize()
		{
			mItems = GetComponentsInChildren<TimelineItem>(true).Where(a => a.Cutscene == this).OrderBy(a => a.Firetime).ToArray();
			if (Duration <= 0f)
			{
				foreach (TimelineItem item in mItems)
				{
					Duration = Mathf.Max(Duration, item.EndTime);
				}
			}
		}

		/// <summary>Starts from the beginning, or resumes when paused and restart is false.</summary>
		public void Play(bool restart)
		{
			if (mItems == null) Optimize();
			if (State == CutsceneState.Paused && !restart)
			{
				State = CutsceneState.Playing;
				return;
			}
			if (RunningTime > 0f) Rewind();
			mRevert.Clear();
			foreach (TimelineItem item in mItems)
			{
				IRevertable revertable = item as IRevertable;
				if (revertable != null && revertable.RuntimeRevertMode == RevertMode.Revert)
				{
					mRevert.AddRange(revertable.CacheState());
				}
			}
			State = CutsceneState.Playing;
		}

		public void Pause()
		{
			if (State == CutsceneState.Playing) State = CutsceneState.Paused;
		}

		/// <summary>Takes the time back to 0, stops every item and puts back the cached states.</summary>
		public void Stop()
		{
			if (mItems == null) Optimize();
			Rewind();
			foreach (TimelineItem item in mItems)
			{
				item.Stop();
			}
			for (int i = mRevert.Count - 1; i >= 0; i--)
			{
				mRevert[i].Revert();
			}
			mRevert.Clear();
			State = CutsceneState.Inactive;
		}

		void Update()
		{
			if (shakeTask != null && State != CutsceneState.Paused) shakeTask();
			if (State != CutsceneState.Playing) return;

			float delta = Time.deltaTime;
			RunningTime = Mathf.Min(RunningTime + delta, Duration);
			foreach (TimelineItem item in mItems)
			{
				item.Advance(RunningTime, delta);
			}
			if (RunningTime < Duration) return;

			if (IsLooping)
			{
				Rewind();
				return;
			}
			State = CutsceneState.Inactive;
			if (CutsceneFinished != null) CutsceneFinished(this, new CutsceneEventArgs());
		}

		/// <summary>Fires the reverse calls of the fired items, last first, and sets the time to 0.</summary>
		void Rewind()
		{
			for (int i = mItems.Length - 1; i >= 0; i--)
			{
				mItems[i].Rewind();
			}
			RunningTime = 0f;
			if (OnReverseEnd != null) OnReverseEnd();
		}
	}
}
