/*
 * Actor event that finds the first active transform named childName in the given object's
 * hierarchy and crossfades its own Animator to stateName, logging a warning when the transform or
 * Animator is missing.
 */
using UnityEngine;
using System;

namespace CinemaDirector {
	[CutsceneItem("SelvaTo", "Arms Trigger Child", CutsceneItemGenre.ActorItem)]
	public class ArmsTriggerChild : CinemaActorEvent {

        public string childName = string.Empty;    // 子要素名
        public string stateName = "ACTION";      // アニメーターのステート名
        public float TransitionDuration = 1.0f;  // 遷移時間

        public int Layer = -1;                   // レイヤー
        private float NormalizedTime = Mathf.NegativeInfinity;

        public override void Trigger(GameObject arms) 
        {
            if (arms == null) {
                return;
            }
            
            if (!Application.isPlaying) {
                return;
            }

            // The search includes arms itself, so the root matches when it is named childName.
            Transform[] ts = arms.GetComponentsInChildren<Transform>();
            Transform parentTran = Array.Find(ts, a => a.name == childName);
            if (parentTran == null) {
                Debug.LogWarning( Cutscene.name + ":" + this.GetType() + " Error: " + childName + "が存在しません" );
                return;
            }

            Animator animator = parentTran.gameObject.GetComponent<Animator>();
            if (animator != null) {
                // An Animator without a controller is left alone and logs nothing.
                if (animator.runtimeAnimatorController != null) { // DIE_HOLD用に追加
                    animator.CrossFade(stateName, TransitionDuration, Layer, NormalizedTime);
                }
            }
            else {
                Debug.LogWarning( Cutscene.name + ":" + this.GetType() + " Error: " + childName + "にAnimatorが見つかりませんでした" );
            }
        }
    }
}
