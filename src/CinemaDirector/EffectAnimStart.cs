/*
 * During play, finds the transform named parentName under the actor, then that transform's direct
 * child named after effectResource, and restarts every Animator and ParticleSystem in that child's
 * subtree. If any piece is missing, a warning is logged and nothing starts. effectResource is used
 * only for its name and is never instantiated here, so the effect must already sit in the actor's
 * hierarchy, for example after SetEffect has attached it.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：指定のオブジェクトに設置されたEffectを再生する
	/// </summary>
	[CutsceneItem("SelvaTo", "Effect Anim Start", CutsceneItemGenre.ActorItem)]
	public class EffectAnimStart : CinemaActorEvent, IPrefabSave
	{
		public GameObject effectResource;
		public string parentName;

		// IPrefabSave
		public GameObject Prefab { get { return this.effectResource; } set { this.effectResource = value; } }
		public GameObject gObj { get { return this.gameObject; } }
		
		public override void Trigger(GameObject Actor)
		{
			if( !Application.isPlaying )
			{
				return;
			}

			if( Actor == null )
			{
				return;
			}

			if( effectResource == null )
			{
				return;
			}

			Transform[] transforms = Actor.GetComponentsInChildren<Transform>();
			// Takes the first name match in GetComponentsInChildren order, which includes the
			// actor itself; inactive objects are skipped because the parameterless overload is
			// used.
			Transform parent = System.Array.Find( transforms, a => a.name == parentName);
			if( parent == null )
			{
				Debug.LogWarning( Cutscene.name + ":" + Actor.name + "に[" + parentName + "]が見つかりませんでした" );
				return;
			}
			Transform effect = parent.FindChild( effectResource.name );
			if( effect == null )
			{
				Debug.LogWarning( Cutscene.name + ":" + parentName + "に[" + effectResource.name + "]が見つかりませんでした" );
				return;
			}

			EffectStart( effect.gameObject );
		}

		static void EffectStart( GameObject gobj )
		{
			var animator = gobj.GetComponent<Animator>();
			if( animator != null )
			{
				// Turning the Animator off and on again resets it, so its animation plays from the
				// start.
				animator.enabled = false;
				animator.enabled = true;
			}
			var particle = gobj.GetComponent<ParticleSystem>();
			if( particle != null )
			{
				particle.Play();
			}

			foreach( Transform it in gobj.transform )
			{
				EffectStart( it.gameObject );
			}
		}
	}
}
