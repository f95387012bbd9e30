/*
 * Start records the direct children of arms. Trigger moves each of those children onto the actor's
 * transform that has the same name, resets the child's local pose and applies any ModelAttachParam
 * on that transform. Reverse moves the recorded children back under arms, and CacheState records
 * each child's current parent for revert. During play, OnDestroy destroys arms and the recorded
 * children. Reverse walks the array that Start fills, so Start must have run with arms set before
 * Reverse is called.
 */
using UnityEngine;
using CinemaDirector.Helpers;
using System.Collections.Generic;

namespace CinemaDirector
{
	/// <summary>
	/// サポートツール：武器を変更する
	/// </summary>
	[CutsceneItem("SelvaTo", "Set Arms", CutsceneItemGenre.ActorItem)]
	public class SetArms : CinemaActorEvent, IPrefabSave, IRevertable
	{
		public GameObject arms;
		private GameObject[] armsContents;
		[System.NonSerializedAttribute]
		public System.Action setArmsCB;
		
		[SerializeField]
		private RevertMode editorRevertMode;
		[SerializeField]
		private RevertMode runtimeRevertMode;
		
		// IPrefabSave
		public GameObject Prefab { get { return this.arms; } set { this.arms = value; } }
		public GameObject gObj { get { return this.gameObject; } }

		void Start()
		{
			if( this.arms == null ) return;

			// The snapshot is taken before any Trigger, so Reverse still knows which objects to
			// return after they have left arms.
			armsContents = new GameObject[ this.arms.transform.childCount ];
			for( int i = 0; i < armsContents.Length; ++i )
			{
				armsContents[i] = this.arms.transform.GetChild(i).gameObject;
			}
		}
		void OnDestroy()
		{
			if( !Application.isPlaying )
			{
				return;
			}

			if( this.arms != null )
			{
				Destroy( this.arms );
				this.arms = null;
			}

			if( armsContents != null )
			{
				for( int i = 0; i < armsContents.Length; ++i )
				{
					if( armsContents[i] != null )
					{
						Destroy( armsContents[i] );
						armsContents[i] = null;
					}
				}
				armsContents = null;
			}

			setArmsCB = null;
		}

		public override void Trigger(GameObject robot)
		{
			if( robot == null )
			{
				return;
			}

			if( this.arms == null )
			{
				return;
			}

			if( !Application.isPlaying )
			{
				return;
			}

			this.arms.SetActive( true );
			ModelEnvironment.Instance.GetParam( this.arms );

			//	アニメーション設定のコールバックがあれば呼び出す
			if( setArmsCB != null )
			{
				setArmsCB();
			}

			// Gathered once, before the loop, and from active objects only, so the move targets
			// come from the actor's state at trigger time.
			Transform[] transforms = robot.GetComponentsInChildren<Transform>();
			// The loop ends because SetParent takes child 0 out of arms on each pass. With two
			// children, the first pass moves the first child, the old second child becomes index
			// 0, and the second pass moves it. If a child has no matching transform, the method
			// returns early, leaving arms active and the remaining children unmoved.
			while( this.arms.transform.childCount > 0 )
			{
				//	アタッチするものを表示させる
				GameObject child = this.arms.transform.GetChild( 0 ).gameObject;
				child.SetActive( true );

				Transform parent = System.Array.Find( transforms, a => a.name == child.name );
				if( parent == null )
				{
					Debug.LogError( Cutscene.name + ":" + robot.name + "には" + child.name + "が存在しない" );
					return;
				}

				child.transform.SetParent( parent );
				child.transform.localPosition = Vector3.zero;
				child.transform.localEulerAngles = Vector3.zero;
				child.transform.localScale = Vector3.one;

				//	アタッチ位置補正
				ModelAttachParam param = parent.GetComponent<ModelAttachParam>();
				if( param != null )
				{
					param.Apply( child.transform );
				}
			}
			this.arms.SetActive( false );
		}


		public override void Reverse(GameObject actor)
		{
			if( actor == null )
			{
				return;
			}

			if( this.arms == null )
			{
				return;
			}

			if( !Application.isPlaying )
			{
				return;
			}

			// Activates arms while reparenting, then restores whatever active state it had before.
			bool isEnable = this.arms.activeSelf;
			this.arms.SetActive( true );
			foreach( var it in armsContents )
			{
				it.transform.SetParent( this.arms.transform );
			}
			this.arms.SetActive( isEnable );
		}

		public RevertInfo[] CacheState()
		{
			List<RevertInfo> revertInfos = new List<RevertInfo>();
			if( this.arms != null )
			{
				bool isEnable = this.arms.activeSelf;
				this.arms.SetActive( true );
				foreach( Transform it in this.arms.transform )
				{
					// Each entry pairs a child with "SetParent" and its current parent, so a
					// revert can put it back under that parent.
					revertInfos.Add( new RevertInfo( this, it.transform, "SetParent", it.transform.parent ) );
				}
				this.arms.SetActive( isEnable );
			}
			
			return revertInfos.ToArray();
		}
		
		
		public RevertMode EditorRevertMode { get { return editorRevertMode; } set { editorRevertMode = value; } }
		public RevertMode RuntimeRevertMode { get { return runtimeRevertMode; } set { runtimeRevertMode = value; } }
	}
}
