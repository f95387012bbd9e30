using UnityEngine;

namespace Script
{
	/// <summary>
	/// 背景表示
	/// </summary>
	public class BgDisp : ScriptCommand
	{
		//名前
		string bg_name;

		/// <summary>
		/// シナリオ開始
		/// </summary>
		/// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
		{
			bg_name = scr.GetString();
		}
		
		/// <summary>
		/// l主処理
		/// </summary>
		/// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
		{
            // The empty second argument is passed as is; the command finishes at once.
            scr.LayerStart(bg_name, string.Empty);
            return true;
		}
	}
}
