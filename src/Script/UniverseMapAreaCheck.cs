/*
 * Acts as a conditional jump. Start reads an area id and a label and compares the id with the
 * current sortie's mAreaID. Update then jumps to that label on a match, and finishes either way.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// UniverseMapAreaCheck, 宇宙エリアチェック//
	//========================================//
	public class UniverseMapAreaCheck : ScriptCommand
	{
		private string area_id;
		private int jump_label;
		private bool jump_flag;

		//----------------------------------------//
		// コンストラクタ                         //
		//----------------------------------------//
		public UniverseMapAreaCheck()
		{
		}

		//----------------------------------------//
		// スタートメソッド(初期化用)             //
		//----------------------------------------//
		public override void Start(ScriptPlayer scr)
		{
			// パラメータ取得
			area_id = scr.GetString();
			jump_label = scr.GetInt();
			// The comparison happens once, here in Start. If sSortie is null, jump_flag is not
			// written and keeps its value from this shared instance's last run.
			if (Sortie.sSortie != null)
			{
				jump_flag = (Sortie.sSortie.mAreaID == area_id) ? true : false;
			}
		}

		//----------------------------------------//
		// アップデートメソッド                   //
		//----------------------------------------//
		public override bool Update(ScriptPlayer scr)
		{
			if (jump_flag)
			{
				scr.Jump(jump_label);
			}
			return true;
		}
	}
}
