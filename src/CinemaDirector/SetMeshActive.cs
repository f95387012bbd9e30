/*
 * Cutscene actor event that, during play only, finds a SkinnedMeshRenderer under the actor by
 * exact object name and switches that renderer's GameObject on or off. Trigger stores the found
 * renderer in mesh and its previous activeSelf in origine_active. Reverse writes that value back,
 * so it acts only after a Trigger that found a match. CacheState reports the current active state
 * of the matching renderer under every actor to the revert system.
 */
using UnityEngine;
using System.Collections.Generic;
using CinemaDirector.Helpers;
using System;

namespace CinemaDirector
{
	/// <summary>
	/// Set Mesh Active
	/// </summary>
	[CutsceneItem("SelvaTo", "Set MeshActive", CutsceneItemGenre.ActorItem)]
	public class SetMeshActive : CinemaActorEvent, IRevertable
	{
		public string meshName;
		public bool active;

		SkinnedMeshRenderer mesh;
		bool origine_active;

		[SerializeField]
		private RevertMode editorRevertMode = RevertMode.Revert;

		[SerializeField]
		private RevertMode runtimeRevertMode = RevertMode.Revert;

		public override void Trigger(GameObject robot)
		{
			if (robot == null)
				return;
			if (!Application.isPlaying)
				return;

			SkinnedMeshRenderer[]  meshs = robot.GetComponentsInChildren<SkinnedMeshRenderer>();
			// Array.Find returns the first renderer named exactly meshName, or null. On null,
			// Trigger changes nothing and mesh stays null, so Reverse also does nothing.
			mesh = Array.Find(meshs,a=>a.name==meshName);
			if( mesh != null )
			{
				origine_active = mesh.gameObject.activeSelf;
				mesh.gameObject.SetActive( active );
			}
		}

		public override void Reverse(GameObject actor)
		{
			if (actor != null && mesh != null && Application.isPlaying)
			{
				mesh.gameObject.SetActive( origine_active );
			}
		}


		public RevertInfo[] CacheState()
		{
			List<Transform> aCacheActors = new List<Transform>(GetActors());
			var cacheStates = new List<RevertInfo>();

			foreach (Transform aActor in aCacheActors)
			{
				SkinnedMeshRenderer[]  meshs = aActor.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
				// This reuses the mesh field, so after CacheState it holds the result for the last
				// actor in the list, which may be null.
				mesh = Array.Find(meshs,a=>a.name==meshName);
				if( mesh != null )
				{
					cacheStates.Add(new RevertInfo(this, mesh.gameObject, "SetActive", mesh.gameObject.activeSelf));
				}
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
