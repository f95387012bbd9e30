/*
 * Cutscene actor event that, during play, attaches a thruster effect to the actor transform named
 * Thruster plus the two-digit position, replacing the instance from any earlier Trigger. The
 * static cb picks the variant: a result of 1, or no cb at all, uses thrusterResource. Any other
 * value uses a second prefab, found once under the cutscene's prefabs child and cached in
 * thrusterResource2. Delete destroys the current instance. CacheState registers Delete with the
 * revert system, and OnDestroy calls it at play time.
 */
using UnityEngine;
using CinemaDirector.Helpers;
using System;
using System.Collections.Generic;

namespace CinemaDirector
{
	/// <summary>
	/// Thruster Jet
	/// </summary>
	[CutsceneItem("SelvaTo", "Thruster Jet", CutsceneItemGenre.ActorItem)]
	public class ThrusterJet : CinemaActorEvent,IPrefabSave,IRevertable
	{
		public static Func<GameObject,int> cb;
		public GameObject thrusterResource;
		public GameObject Prefab {
			get{ return thrusterResource;}
			set{ thrusterResource = value;}
		}
		public GameObject gObj{ get{ return this.gameObject;} }

		public int position;
		GameObject thruster;
		GameObject thrusterResource2;


		[SerializeField]
		private RevertMode editorRevertMode = RevertMode.Revert;

		[SerializeField]
		private RevertMode runtimeRevertMode = RevertMode.Revert;

		public override void Trigger(GameObject robot)
		{
			if (robot == null)
				return;
			if (thrusterResource == null)
				return;
			if (!Application.isPlaying)
				return;

			// ToString("00") pads to two digits: position 1 gives Thruster01, and 12 gives
			// Thruster12.
			string parentName = "Thruster" + position.ToString("00");
			Transform[] bones = robot.GetComponentsInChildren<Transform>();
			Transform bone = Array.Find(bones,a=>a.name==parentName);
			if(bone == null)
			{
				Debug.LogWarning(Cutscene.name + ":" + robot.name + "には" + parentName + "が存在しない");
				return;
			}

			// Only one instance is kept, so a repeat Trigger destroys the previous one first.
			if( thruster != null)
			{
				UnityEngine.Object.Destroy( thruster );
				thruster = null;
			}
			
			int val = 1;
			if( cb != null)
			{
				val = cb(robot);
			}
			if(val == 1)
			{
				thruster = GameObject.Instantiate(thrusterResource);
			}
			else
			{
				if( thrusterResource2 == null)
				{
					// Transform.Find looks only at a direct child named prefabs. The loop then
					// checks only that child's direct children by exact name.
					Transform prefabs = Cutscene.transform.Find("prefabs");
					Transform prefab = null;
					if( prefabs != null)
					{
						foreach(Transform iter in prefabs)
						{
							if(iter.gameObject.name == "Model/Effect/ThrusterJet2")
							{
								prefab = iter ;
								break;
							}
						}
					}
					if( prefab != null)
					{
						thrusterResource2 = prefab.gameObject;
					}
					else
					{
						Debug.LogWarning(Cutscene.name+" : ThrusterJet2が見つかりませんでした");
						// This falls back to thrusterResource and caches it, so the search and the
						// warning happen once per event.
						thrusterResource2 = thrusterResource;
					}
				}
				thruster = GameObject.Instantiate(thrusterResource2);
			}
			// SetParent keeps the world pose, so the local values are reset to sit exactly on the
			// bone at unit scale.
			thruster.transform.SetParent( bone );
			thruster.transform.localPosition = Vector3.zero;
			thruster.transform.localEulerAngles = Vector3.zero;
			thruster.transform.localScale = Vector3.one;
			thruster.SetActive( true );			
		}

		/// <summary>
		/// This does nothing when no instance exists, so repeated calls are harmless.
		/// </summary>
		public void Delete()
		{
			if( thruster != null)
			{
				UnityEngine.Object.Destroy( thruster );
				thruster = null;
			}
		}
		void OnDestroy()
		{
			if (!Application.isPlaying)
				return;
			Delete();
		}


		public RevertInfo[] CacheState()
		{
			var cacheStates = new List<RevertInfo>();

			//削除しておかないと戻してしまう
			cacheStates.Add(new RevertInfo(this, this, "Delete", null));

			return cacheStates.ToArray();
		}


		public RevertMode EditorRevertMode
		{
			get { return editorRevertMode; }
			set { editorRevertMode = value; }
		}

		public RevertMode RuntimeRevertMode
		{
			get { return runtimeRevertMode; }
			set { runtimeRevertMode = value; }
		}
	}
}
