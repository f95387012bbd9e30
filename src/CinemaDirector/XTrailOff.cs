/*
 * Global cutscene event that, during play, turns off the GameObject of every XWeaponTrail under
 * arms, inactive ones included. Reverse restores each one's recorded activeSelf. Start, or Init
 * when called, collects the trails and sizes prevState to match, so Trigger and Reverse return
 * early until one of them has run with arms set. Both walk trails with a shared index, so
 * prevState[i] always belongs to trails[i].
 */
using UnityEngine;
using CinemaDirector.Helpers;

namespace CinemaDirector
{
	/// <summary>
	/// XTrail を消す
	/// </summary>
	[CutsceneItem("SelvaTo", "XTrailOff", CutsceneItemGenre.GlobalItem)]
	public class XTrailOff : CinemaGlobalEvent,IPrefabSave
	{
		public GameObject arms;
		public GameObject Prefab {
			get{ return arms;}
			set{ arms = value;}
		}
		public GameObject gObj{ get{ return this.gameObject;} }
		Xft.XWeaponTrail[] trails;
		bool[] prevState;

		void Start()
		{
			if( arms == null)
				return;

			// Passing true includes inactive children, so trails that are already hidden are
			// recorded too.
			trails = arms.transform.GetComponentsInChildren<Xft.XWeaponTrail>(true);
			if( trails == null)
			{
				UnityEngine.Debug.LogWarning(Cutscene.name + ":XWeaponTrailがついてないWeaponにXTrailOffが設定されている");
				return;
			}
			prevState = new bool[trails.Length];
		}
		/// <summary>
		/// This repeats Start's gathering without the warning. Calling it again discards any
		/// recorded states.
		/// </summary>
		public void Init()
		{
			if( arms == null)
				return;

			trails = arms.transform.GetComponentsInChildren<Xft.XWeaponTrail>(true);
			if( trails == null)
				return;

			prevState = new bool[trails.Length];
		}
		public override void Trigger()
		{
			if( !Application.isPlaying )
				return;
			if( arms == null)
				return;
			if( trails == null)
				return;

			int count = 0;
			foreach(var iter in trails)
			{
				if( iter == null )
				{
					// The index still advances past destroyed entries, keeping prevState aligned
					// with trails.
					count++;
					continue;
				}
				prevState[count] = iter.gameObject.activeSelf;
				iter.gameObject.SetActive(false);
				count++;
			}
		}
		public override void Reverse()
		{
			if( !Application.isPlaying )
				return;
			if( arms == null)
				return;
			if( trails == null)
				return;

			int count = 0;
			foreach(var iter in trails)
			{
				if( iter == null )
				{
					count++;
					continue;
				}
				//反転
				iter.gameObject.SetActive(prevState[count]);
				count++;
			}

		}
	}
}
