/*
 * Casts its int parameter straight to StarMapScriptEvent.STATE and stores it in the static sState
 * during Start. Update then returns true at once, so the value is already in place when the script
 * continues. An int outside the enum still casts and is stored as that number.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// UniverseMapEventCheck, 場所一覧表示    //
	//========================================//
	public class UniverseMapEventCheck : ScriptCommand
	{
		//----------------------------------------//
		// コンストラクタ                         //
		//----------------------------------------//
		public UniverseMapEventCheck()
		{
		}

		//----------------------------------------//
		// スタートメソッド(初期化用)             //
		//----------------------------------------//
		public override void Start(ScriptPlayer scr)
		{
			// パラメータ取得
			StarMapScriptEvent.sState = (StarMapScriptEvent.STATE)scr.GetInt();
		}

		//----------------------------------------//
		// アップデートメソッド                   //
		//----------------------------------------//
		public override bool Update(ScriptPlayer scr)
		{
			return true;
		}
	}
}
