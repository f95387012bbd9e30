/*
 * Cutscene actor event that, during play, moves the effectResource object under an actor transform
 * named exactly parentName and zeroes its local position and rotation. Trigger saves the old
 * parent, local position and local Euler angles, then sets IsTrigger. Reverse puts all three back
 * only when IsTrigger is set. CacheState hands the current parent of effectResource to the revert
 * system, and Prefab exposes effectResource for IPrefabSave.
 */
using UnityEngine;
using System.Collections.Generic;
using CinemaDirector.Helpers;
using System;

namespace CinemaDirector
{
	/// <summary>
	/// Set Parent Ex
	/// </summary>
	[CutsceneItem("SelvaTo", "Set Parent Ex", CutsceneItemGenre.ActorItem)]
	public class SetParentEx : CinemaActorEvent,IPrefabSave,IRevertable
	{
		public GameObject effectResource;
		public string parentName;
		public bool NotAttach;
		public GameObject Prefab {
			get{ return effectResource;}
			set{ effectResource = value;}
		}
		public GameObject gObj{ get{ return this.gameObject;} }

		/// <summary>
		/// This is set as soon as the guards pass, before the bone search, and nothing here clears
		/// it again.
		/// </summary>
		bool IsTrigger = false;

		Transform last_parent;
		Vector3 last_pos;
		Vector3 last_angle;
		

		[SerializeField]
		private RevertMode editorRevertMode = RevertMode.Revert;

		[SerializeField]
		private RevertMode runtimeRevertMode = RevertMode.Revert;

		public override void Trigger(GameObject robot)
		{
			if (robot == null)
				return;
			if (effectResource == null)
				return;
			if (!Application.isPlaying)
				return;
			
			IsTrigger = true;

			// GetComponentsInChildren includes the actor's own Transform, so parentName may name
			// the root. Inactive children are skipped because includeInactive is omitted.
			Transform[] bones = robot.GetComponentsInChildren<Transform>();
			Transform bone = Array.Find(bones,a=>a.name==parentName);
			if(bone == null)
			{
				Debug.LogWarning(Cutscene.name + ":" + parentName + "が存在しません");
				return;
			}

			last_parent = effectResource.transform.parent;
			last_pos = effectResource.transform.localPosition;
			last_angle = effectResource.transform.localEulerAngles;

			effectResource.transform.SetParent(bone);
			effectResource.transform.localPosition = Vector3.zero;
			effectResource.transform.localEulerAngles = Vector3.zero;
            // With NotAttach, a handler is added to Cutscene.OnReverseEnd that re-parents
            // effectResource under the cutscene transform while keeping its world pose. Each
            // Trigger adds one more handler.
            if( NotAttach )
            {
                this.Cutscene.OnReverseEnd += ()=>{
                    effectResource.transform.SetParent( this.Cutscene.transform, true);
                };
            }
		}

		public override void Reverse(GameObject actor)
		{
			if (actor != null && Application.isPlaying && IsTrigger)
			{
				effectResource.transform.SetParent( last_parent );
				effectResource.transform.localPosition = last_pos;
				effectResource.transform.localEulerAngles = last_angle;
			}
		}


		public RevertInfo[] CacheState()
		{
			var cacheStates = new List<RevertInfo>();

			if( effectResource != null )
			{
				cacheStates.Add(new RevertInfo(this, effectResource.transform, "SetParent", effectResource.transform.parent));
			}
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
