/*
 * Waits for the sortie sub-scene named by the parameter. The sortie must be in its GAME step,
 * showing that sub-scene, with neither the warp-out nor the warp-in UI active.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// ApiWait, senddata強制画面遷移API待ち   //
	//========================================//
	public class TutorialSortieWait : ScriptCommand
	{
		private string SubSceneName;
		
		public TutorialSortieWait()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			SubSceneName = scr.GetString();
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			switch (SubSceneName)
			{
				// サブシーン名が指定されたステータスになっているか判定する
				// 出撃先の状態になるのが必ず最後のステップであることが保証されている前提で、
				// 1つのコマンドで２つの判定をしている。
				default:
					if (Sortie.sSortie.mStep == Sortie.STEP.GAME)
					{
						if (Sortie.sSubSceneName == SubSceneName &&
							 !Sortie.sSortie.mUIWarpOut.IsActive &&
							 !Sortie.sSortie.mUIWarpIn.IsActive) return true;
					}
					break;
				
				// The literal "Ready" skips all sortie checks and waits only for
				// FriendFleetSelect.mSceneNo to become 1.
				case "Ready":	// チュートリアル用に出撃設定を出した時出撃のチェックを無し
					if (FriendFleetSelect.mSceneNo == 1) return true;
					break;
			}
			return false;
		}
	}
}
