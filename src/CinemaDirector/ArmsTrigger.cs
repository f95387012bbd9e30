/*
 * Actor event that crossfades a weapon Animator to a named state when the cutscene fires it.
 * Trigger finds the first transform named parentName in the actor's hierarchy, then picks an
 * active direct child with that same name and plays stateName on its Animator. Each missing step
 * logs a warning with the cutscene name.
 */
using UnityEngine;
using System;

namespace CinemaDirector {
	[CutsceneItem("SelvaTo", "Arms Trigger", CutsceneItemGenre.ActorItem)]
	public class ArmsTrigger : CinemaActorEvent {

        public string parentName = string.Empty; // 親要素名
        public string stateName = "ACTION";      // アニメーターのステート名
        public float TransitionDuration = 1.0f;  // 遷移時間

        public int Layer = -1;                   // レイヤー
        /// <summary>
        /// With Layer at -1, this matches the default layer and time offset arguments of CrossFade.
        /// </summary>
        private float NormalizedTime = Mathf.NegativeInfinity;

        public override void Trigger(GameObject robot) 
        {
            if (robot == null) {
                return;
            }
            
            if (!Application.isPlaying) {
                return;
            }
            
            // 腕の親要素直下にアニメーションスクリプトがアタッチされている
            // リソース修正でMeshとScriptが重複するのを避けて、破壊されたときの状態は任意に加工できるように
            Transform[] ts = robot.GetComponentsInChildren<Transform>();
            // GetComponentsInChildren without includeInactive skips inactive objects and includes
            // the robot itself, so the root can match.
            Transform parentTran = Array.Find(ts, a => a.name == parentName);
            if (parentTran == null) {
                Debug.LogWarning( Cutscene.name + ":" + this.GetType() + " Error: " + parentName + "が存在しません" );
                return;
            }

            // 兄弟が同時にいることがあるので、兄弟ではなく名前からGameObjectを取得するようにする
            Transform tt = null;
            // Only direct children are checked, and an inactive child with the same name is
            // skipped.
            foreach(Transform t in parentTran) {
                if (t.name == parentName && t.gameObject.activeSelf) {
                    tt = t;
                    break;
                }
            }

            if (tt != null) {
                Animator animator = tt.gameObject.GetComponent<Animator>();
                if (animator != null) {
                    // An Animator without a controller is left alone and logs nothing.
                    if (animator.runtimeAnimatorController != null) { // DIE_HOLD用に追加
                        animator.CrossFade(stateName, TransitionDuration, Layer, NormalizedTime);
                    }
                }
                else {
                    Debug.LogWarning( Cutscene.name + ":" + this.GetType() + " Error: " + "武器にAnimatorが見つかりませんでした" );
                }
            }
            else {
                Debug.LogWarning( Cutscene.name + ":" + this.GetType() + " Error: " + parentName + "に子要素が見つかりませんでした" );
            }
        }
    }
}
