/*
 * Global cutscene event that reports one EVENT kind, chosen in ev, to a static callback together
 * with its owning Cutscene.
 */
using UnityEngine;

namespace CinemaDirector {
	[CutsceneItem("SelvaTo", "AePlay", CutsceneItemGenre.GlobalItem)]
	public class AePlayEvent : CinemaGlobalEvent {

        public static System.Action<Cutscene, AePlayEvent> cb = null;
        
        public enum EVENT
        {
			ATTACK,			// 通常攻撃を行った瞬間
			DAMAGE,			// ダメージを受けた瞬間
			GUARD,			// ガードを行った瞬間
			AVOID,			// 回避した瞬間
			DECOY,			// デコイを行った瞬間
			CHAFF,			// チャフを行った瞬間
			DESTROY,		// 破壊された瞬間
			LINK,			// リンクダメージを行った瞬間
			RESERVE,		// 予約弾を発射した瞬間（デバッグ用）
			MAX,
		}
        public EVENT ev = EVENT.ATTACK;

        public override void Trigger() 
        {
            // Fires only in play mode, with a callback set, and when the owning cutscene reports
            // IsMainCamera; otherwise nothing happens.
            if (Application.isPlaying && cb != null && Cutscene.IsMainCamera)
            {
                // シーン単位で判定していたのを戦闘単位で判定する方法
                cb(Cutscene, this);
            }
        }
    }
}
