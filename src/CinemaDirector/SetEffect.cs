/*
 * Trigger creates one instance of effectResource, strips "(Clone)" from its name, attaches it at
 * zero local pose under the actor's transform named parentName, and activates it; later triggers
 * reuse that same instance. Reverse only deactivates it, while Delete destroys it: Delete also
 * runs from OnDestroy during play and is the method named in CacheState's revert entry. With
 * NotAttach set, a one-time handler on the cutscene's reverse-end event moves the effect under the
 * cutscene. With AutoStart cleared, every Animator and ParticleSystem in the effect is stopped
 * right after activation.
 */
using UnityEngine;
using CinemaDirector.Helpers;
using System.Collections.Generic;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：Effectを指定のオブジェクトに設置する
	/// </summary>
	[CutsceneItem("SelvaTo", "Set Effect", CutsceneItemGenre.ActorItem)]
	public class SetEffect : CinemaActorEvent, IPrefabSave, IRevertable
	{
		public GameObject effectResource;
		public string parentName;
		public bool AutoStart = true;
		public bool NotAttach;

		GameObject effect;

		/// <summary>
		/// Set on the first NotAttach trigger and never cleared, so the handler is added at most
		/// once per component.
		/// </summary>
		bool reverseEndHooked;
		
		// IPrefabSave
		public GameObject Prefab { get { return this.effectResource; } set { this.effectResource = value; } }
		public GameObject gObj { get { return this.gameObject; } }

		[SerializeField]
		private RevertMode editorRevertMode;
		[SerializeField]
		private RevertMode runtimeRevertMode;
		
		void OnDestroy()
		{
			if( !Application.isPlaying )
			{
				return;
			}

			this.Delete();
		}

		public void Delete()
		{
			if( effect != null )
			{
				Destroy( effect );
				effect = null;
			}
		}

		
		public override void Trigger( GameObject robot )
		{
			if( robot == null )
			{
				return;
			}

			if( effectResource == null )
			{
				return;
			}

			if( !Application.isPlaying )
			{
				return;
			}

			Transform[] transforms = robot.GetComponentsInChildren<Transform>();
			Transform parent = System.Array.Find( transforms, a => a.name == parentName);
			if( parent == null )
			{
				Debug.LogWarning( Cutscene.name + ":" + parentName + "が存在しません" );
				return;
			}
			
			if( effect == null )
			{
				effect = Object.Instantiate( effectResource );
				// Makes the instance's name equal effectResource's name, which is the name
				// EffectAnimStart looks up with FindChild.
				effect.name = effect.name.Replace( "(Clone)", string.Empty );
			}
			// Moving the existing instance each time lets a repeated trigger reattach it under the
			// current parentName match.
			effect.transform.SetParent( parent );
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localEulerAngles = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			effect.SetActive( true );

			if( this.NotAttach && !reverseEndHooked )
			{
				// A handler is added once; at reverse end it moves the effect under
				// the cutscene, keeping its world position.
				reverseEndHooked = true;
				this.Cutscene.OnReverseEnd += () =>
				{ if( effect != null ) effect.transform.SetParent( this.Cutscene.transform, true ); };
			}
			// The effect is activated first and then stopped, so with AutoStart false it stays in
			// the hierarchy without playing.
			if( !AutoStart )
			{
				EffectStop( effect );
			}
		}


		void EffectStop( GameObject gobj )
		{
			var animator = gobj.GetComponent<Animator>();
			if( animator != null )
			{
				animator.Stop();
			}

			var particle = gobj.GetComponent<ParticleSystem>();
			if( particle != null )
			{
				particle.Stop();
			}

			foreach( Transform it in gobj.transform )
			{
				EffectStop( it.gameObject );
			}
		}


		public override void Reverse( GameObject actor )
		{
			if( actor == null )
			{
				return;
			}

			if( effect != null && Application.isPlaying )
			{
				// Transform オブジェクトごと消しているので EffectはDeleteできない
				effect.SetActive( false );
			}
		}

		public RevertInfo[] CacheState()
		{
			List<RevertInfo> revertInfos = new List<RevertInfo>();
			// The single entry names this component's Delete with no argument, so a revert
			// destroys the instance and the next Trigger creates a new one.
			revertInfos.Add( new RevertInfo( this, this, "Delete", null ) );
			return revertInfos.ToArray();
		}

		public RevertMode EditorRevertMode { get { return editorRevertMode; } set { editorRevertMode = value; } }
		public RevertMode RuntimeRevertMode { get { return runtimeRevertMode; } set { runtimeRevertMode = value; } }
	}
}
