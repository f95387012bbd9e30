/*
 * Holds a serialized list of prefab records, each with two path strings, an active flag and a list
 * of link-revert entries. Each entry remembers a scene object, a link mode and the name of the
 * object the link pointed at when the entry was built, and can later point that link at a new
 * GameObject. SavePrefab does nothing, and LoadPrefab only calls DeletePrefab, which destroys
 * every child of this object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CinemaDirector
{
	public class CinemaPrefabManager : MonoBehaviour
	{
		const string PrefabFolderPath = "Assets/Data/";
		const string AssetsBundleFolderPath = "Model/";

		[System.Serializable]
		public class PrefabData
		{
			public string PrefabPath;
			public string AssetsBundlePath;
			public bool Active;
			public List<LinkRevertData> RevertData;
			public PrefabData() { RevertData = new List<LinkRevertData>(); }
		}
		public enum LinkRevert
		{
			Actor,
			SxEvent,
		}
		[System.Serializable]
		public struct LinkRevertData
		{
			public GameObject Target;
			public LinkRevert Mode;
			public string Name;
			/// <summary>
			/// Reads the current link's name: for Actor, the ActorTrackGroup's Actor object;
			/// otherwise, the IPrefabSave's Prefab. The target must carry the matching component
			/// and a non-null link.
			/// </summary>
			public LinkRevertData(GameObject _target, LinkRevert _mode)
			{
				Target = _target; Mode = _mode;
				switch( Mode )
				{
				case LinkRevert.Actor:		Name = Target.GetComponent<ActorTrackGroup>().Actor.gameObject.name; break;
				case LinkRevert.SxEvent:	Name = (Target.GetComponent(typeof(IPrefabSave)) as IPrefabSave).Prefab.name; break;
				default:					Name = (Target.GetComponent(typeof(IPrefabSave)) as IPrefabSave).Prefab.name; break;
				}
			}
			/// <summary>
			/// Writes obj into the same link that the constructor read Name from; the SxEvent and
			/// default branches behave the same.
			/// </summary>
			public void Revert( GameObject obj )
			{
				switch( Mode )
				{
				case LinkRevert.Actor:		Target.GetComponent<ActorTrackGroup>().Actor = obj.transform; break;
				case LinkRevert.SxEvent:	(Target.GetComponent(typeof(IPrefabSave)) as IPrefabSave).Prefab = obj; break;
				default:					(Target.GetComponent(typeof(IPrefabSave)) as IPrefabSave).Prefab = obj; break;
				}
			}
		}
		public List<PrefabData> prefabData_ = new List<PrefabData>();

		public static readonly string[] sx_events = { "arms", "effectResource", "thrusterResource", "thrusterResource", "CameraPrefab" };

		public void SavePrefab()
		{
		}

		public void LoadPrefab()
		{
			DeletePrefab();
		}


		/// <summary>
		/// child要素を削除
		/// </summary>
		public void DeletePrefab()
		{
			// Walks from the last child down to index 0, so destroying a child never shifts the
			// indices still to be visited.
			for( int i = gameObject.transform.childCount-1; i >= 0; --i )
			{
				Transform child = gameObject.transform.GetChild( i );
 				DestroyImmediate( child.gameObject );
			}
		}
	}
}
