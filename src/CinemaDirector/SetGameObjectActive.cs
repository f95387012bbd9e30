/*
 * During play, Trigger finds the first transform named ParentName under the actor, inactive ones
 * included, then every transform named TargetName under it. It saves each match's activeSelf and
 * sets each one to active. Reverse puts the saved states back. CacheState searches every actor
 * from GetActors the same way and records each match's current active state for revert. It also
 * replaces objs with the matches of the last actor whose hierarchy contains ParentName, and those
 * are the objects Reverse then works on.
 */
using UnityEngine;
using CinemaDirector.Helpers;
using System.Collections.Generic;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：指定したオブジェクトのActiveを制御する
	/// </summary>
	[CutsceneItem("SelvaTo", "Set GameObjectActive", CutsceneItemGenre.ActorItem)]
	public class SetGameObjectActive : CinemaActorEvent, IRevertable
	{
		public string ParentName;
		public string TargetName;
		public bool active;

		Transform[] objs;
		bool[] origine_active;

		[SerializeField]
		private RevertMode editorRevertMode;
		[SerializeField]
		private RevertMode runtimeRevertMode;

		public override void Trigger(GameObject robot)
		{
			if( robot == null )
			{
				return;
			}

			if( !Application.isPlaying )
			{
				return;
			}

			Transform[] transforms = robot.GetComponentsInChildren<Transform>(true);
			Transform parent = System.Array.Find( transforms, a => a.name == ParentName );
			if( parent != null )
			{
				transforms = parent.GetComponentsInChildren<Transform>(true);
				// The matches can include the ParentName transform itself, because
				// GetComponentsInChildren includes the root.
				objs = System.Array.FindAll( transforms, a => a.name == TargetName);
				if( objs != null )
				{
					int i=0;
					// origine_active runs in parallel with objs: index i holds the state objs[i]
					// had before it was changed.
					origine_active = new bool[objs.Length];
					foreach( var it in objs )
					{
						origine_active[i] = it.gameObject.activeSelf;
						it.gameObject.SetActive( active );
						++i;
					}
				}
				else
				{
					Debug.LogWarning( Cutscene.name + "には" + TargetName + "が存在しない" );
				}
			}
			else
			{
				Debug.LogWarning( Cutscene.name + "には" + ParentName + "が存在しない" );
			}
		}

		public override void Reverse(GameObject actor)
		{
			if( actor != null )
			{
				if( objs != null )
				{
					if( Application.isPlaying )
					{
						int i=0;
						// If objs has changed length since Trigger, for example after CacheState,
						// the saved states are replaced with all false, so every match is
						// deactivated.
						if( origine_active == null || origine_active.Length != objs.Length )
							origine_active = new bool[objs.Length];
						foreach( var it in objs )
						{
							it.gameObject.SetActive( origine_active[i] );
							++i;
						}
					}
				}
			}
		}

		public RevertInfo[] CacheState()
		{
			List<Transform> actors = new List<Transform>( GetActors() );
			List<RevertInfo> revertInfos = new List<RevertInfo>();
			foreach( var it in actors )
			{
				Transform[] transforms = it.GetComponentsInChildren<Transform>(true);
				Transform parent = System.Array.Find( transforms, a => a.name == ParentName );
				if( parent != null )
				{
					transforms = parent.GetComponentsInChildren<Transform>(true);
					objs = System.Array.FindAll( transforms, a => a.name == TargetName);
					if( objs != null )
					{
						foreach( var it2 in objs )
						{
							revertInfos.Add( new RevertInfo( this, it2.gameObject, "SetActive", it2.gameObject.activeSelf ) );
						}
					}
				}
			}
			return revertInfos.ToArray();
		}

		public RevertMode EditorRevertMode { get { return editorRevertMode; } set { editorRevertMode = value; } }
		public RevertMode RuntimeRevertMode { get { return runtimeRevertMode; } set { runtimeRevertMode = value; } }
	}
}
