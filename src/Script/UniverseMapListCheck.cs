/*
 * Asks the universe map to show its area list on the first Update and finishes at once. It takes
 * no parameters.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// UniverseMapListCheck, 場所一覧表示     //
	//========================================//
	public class UniverseMapListCheck : ScriptCommand
	{
		//----------------------------------------//
		// コンストラクタ                         //
		//----------------------------------------//
		public UniverseMapListCheck()
		{
		}

		//----------------------------------------//
		// スタートメソッド(初期化用)             //
		//----------------------------------------//
		public override void Start(ScriptPlayer scr)
		{
		}

		//----------------------------------------//
		// アップデートメソッド                   //
		//----------------------------------------//
		public override bool Update(ScriptPlayer scr)
		{
			// 宇宙　リスト表示
			if (UniverseMap.Instance != null)
			{
				// If no UniverseMap instance exists, the call is skipped, the list is not shown,
				// and the command still finishes.
				UniverseMap.Instance.ListDisp();
			}
			return true;
		}
	}
}
