/*
 * Global cutscene event that, during play, switches on the GameObject of every XWeaponTrail under
 * arms, inactive ones included. It records each one's prior activeSelf so Reverse can put it back.
 * Start collects the trails and sizes prevState to match, and until it has run with arms set,
 * Trigger and Reverse return early.
 */
using UnityEngine;
using CinemaDirector.Helpers;

namespace CinemaDirector
{
	/// <summary>
	/// XTrail を表示
	/// </summary>
	[CutsceneItem("SelvaTo", "XTrailOn", CutsceneItemGenre.GlobalItem)]
	public class XTrailOn : CinemaGlobalEvent,IPrefabSave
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

			// With true, hidden trails are found as well, which are the ones this event turns on.
			trails = arms.transform.GetComponentsInChildren<Xft.XWeaponTrail>(true);
			if( trails == null)
			{
				UnityEngine.Debug.LogWarning(Cutscene.name + ":XWeaponTrailがついてないWeaponにXTrailOnが設定されている");
				return;
			}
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
					// Skipping destroyed entries still advances the index, keeping prevState[i]
					// paired with trails[i].
					count++;
					continue;
				}
				prevState[count] = iter.gameObject.activeSelf;
				iter.gameObject.SetActive(true);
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
