/*
 * Reads an int parameter and, in its first Update, writes it to TeamSetUp.sStatusDispEnable, then
 * finishes. A value of 0 hides the status display and any other value shows it.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// TutorialTeamStatusDisp				  //
	//========================================//
	public class TutorialTeamStatusDisp : ScriptCommand
	{
		/// <summary>
		/// Kept as a field because the parameter is read in Start but applied in the following
		/// Update call.
		/// </summary>
		private bool flag;

		//----------------------------------------//
		// コンストラクタ                         //
		//----------------------------------------//
		public TutorialTeamStatusDisp()
		{
		}

		//----------------------------------------//
		// スタートメソッド(初期化用)             //
		//----------------------------------------//
		public override void Start(ScriptPlayer scr)
		{
			// パラメータ取得
			flag = (scr.GetInt() == 0) ? false : true;
		}

		//----------------------------------------//
		// アップデートメソッド                   //
		//----------------------------------------//
		public override bool Update(ScriptPlayer scr)
		{
			// ステータス表示の表示/非表示を設定する
			TeamSetUp.sStatusDispEnable = flag;
			return true;
		}
	}
}
