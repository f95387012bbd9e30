/*
 * Cutscene actor event that, during play, puts one instance of thrusterResource on each actor
 * transform named Thruster00, Thruster01 or Thruster02. The instances are kept in thruster, which
 * also blocks later spawning, and OnDestroy destroys them at play time. When MaterialChange is
 * set, it is called with the actor track group and each new instance.
 */
using UnityEngine;
using System;

namespace CinemaDirector
{
	/// <summary>
	/// SET thuruster
	/// </summary>
	[CutsceneItem("SelvaTo", "Set Thuruster", CutsceneItemGenre.ActorItem)]
	public class SetThruster : CinemaActorEvent,IPrefabSave
	{
		public GameObject thrusterResource;
		public Action<ActorTrackGroup,GameObject> MaterialChange;
		public GameObject Prefab {
			get{ return thrusterResource;}
			set{ thrusterResource = value;}
		}
		public GameObject gObj{ get{ return this.gameObject;} }
		GameObject[] thruster;

		readonly string[] thruster_name = {"Thruster00","Thruster01","Thruster02"};

		public override void Trigger(GameObject robot)
		{
			if (robot == null)
				return;
			if (thrusterResource == null)
				return;
			// Instances are made only once. Any non-null array blocks further spawning until
			// OnDestroy clears it, even an empty array from an actor with no matching bones.
			if (thruster != null)
				return;
			if (!Application.isPlaying)
				return;

			Transform[] bones = robot.GetComponentsInChildren<Transform>();
			// FindAll keeps every transform whose name is in thruster_name, in hierarchy order.
			// Each match gets its own instance, so two Thruster00 bones give two instances.
			var thruster_bone = Array.FindAll(bones,a=> 0<=Array.IndexOf(thruster_name,a.name));

			thruster = new GameObject[thruster_bone.Length];
			for(int ii=0;ii<thruster.Length;ii++)
			{
				thruster[ii] = GameObject.Instantiate(thrusterResource);
				// SetParent keeps the world pose by default, so the local values are reset right
				// after to sit exactly on the bone at unit scale.
				thruster[ii].transform.SetParent( thruster_bone[ii] );
				thruster[ii].transform.localPosition = Vector3.zero;
				thruster[ii].transform.localEulerAngles = Vector3.zero;
				thruster[ii].transform.localScale = Vector3.one;
				thruster[ii].SetActive( true );			
				if (MaterialChange != null)
				{
					MaterialChange(ActorTrackGroup,thruster[ii]);
				}
			}
		}

		void OnDestroy()
		{
			if (!Application.isPlaying)
				return;

			if( thruster != null )
			{
				for(int ii=0;ii<thruster.Length;ii++)
				{
					if(thruster[ii] != null)
					{
						UnityEngine.Object.Destroy(thruster[ii]);
						thruster[ii] = null;
					}
				}
				thruster = null;
			}
		}

	}
}
