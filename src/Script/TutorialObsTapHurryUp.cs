/*
 * Works like the repair dock tap wait, but ends on the observation screen's TutorialObsFlag. Start
 * replaces the shared ScriptTouch.Btn with a guide on the named AE entry, and Update finishes on a
 * tap or when that flag turns false.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// 観測所チュートリアル窓のタップ待ち     //
	//========================================//
	public class TutorialObsTapHurryUp : ScriptCommand
	{
		#region 変数
		private string ae_name_;
		#endregion
	
		public TutorialObsTapHurryUp()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			// 文字列を取得
			ae_name_ = scr.GetString();

			// 現在のボタンがあったら削除しておく
			if (ScriptTouch.Btn != null) ScriptTouch.Btn.Delete();

			// 優先度高のタップガイドを貼る
			ScriptTouch.Btn = new ScriptTouch.Button(ae_name_, "Atlas/Tutorial", ScriptTouch.Button.TYPE.TAP, "TapGuide");
		}
	
		public override bool Update(ScriptPlayer scr)
		{
			// ロード中だったらリターン
			if (BaseLoader.IsBusy) return false;

			// タッチしていたらtrue
			if (ScriptTouch.Btn.Tap) return true;

			// 全てのタップガイドは実行後は全て終了しているはずなので、エントリーネームのAEを削除
			if (Observation.sObservation.TutorialObsFlag == false)
			{
				// Only this flag path deletes and clears the button; after a tap the button stays
				// in place.
				ScriptTouch.Btn.Delete();
				ScriptTouch.Btn = null;
				return true;
			}
			return false;
		}
	}
}
