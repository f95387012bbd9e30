using UnityEngine;

/// <summary>
/// Quest row; JumpContents and JumpParam together pick the screen shown when the reward is
/// collected.
/// </summary>
public struct DataQuest
{
	public string		ID;				// クエストID
	public int			SortID;			// ソートID
	public string		Name;			// クエスト名
	public QUEST_TYPE	Type;			// クエスト種別
	public QUEST_JUMP	JumpContents;	// 報酬受取データ画面遷移先指定
	public string		JumpParam;		// 報酬受取データ画面遷移先に必要な追加参照データ
	public string		ControlFlag;	// 進行フラグ
	public int			RewardG;		// 報酬素材G
	public int			RewardR;		// 報酬素材R
	public int			RewardN;		// 報酬素材N
	public int			RewardP;		// 報酬素材P
	public string		Reward;			// 報酬素材
}
