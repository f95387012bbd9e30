using UnityEngine;

/// <summary>
/// Timed dispatch mission. Success points are drawn from SuccessPtMin to SuccessPtMax, and the
/// team, leader, size and gear weights feed the outcome.
/// </summary>
public struct DataProveMission
{
	public string	ID;				// ミッションID
	public string	StarSystemID;	// 母星系ID
	public string	Area;			// エリアID
	public string	Mission;		// ミッション名
	public string	MissionInfo;	// 説明文
	public string	ControlFlag;	// 進行フラグ
	public int		ProveTime;		// 所要時間
	public int		ProveCost;		// 必要協闘ポイント
	public int		RewardExp;		// 経験値
	public int		RewardG;		// 素G
	public int		RewardR;		// 素R
	public int		RewardN;		// 素N
	public int		RewardP;		// 素P
	public string	Reward;			// その他報酬
	public int		RewardRate;		// その他報酬成功補正
	public int		GreatSuccess;	// 大成功追加判定
	/// <summary>
	/// The lower bound is expected not to exceed the upper bound.
	/// </summary>
	public int		SuccessPtMin;	// 成功判定値最低値
	public int		SuccessPtMax;	// 成功判定値最大値
	public int		CenterLv;		// 隊長LV
	public int		CenterPt;		// 隊長PT
	public int		TeamLv;			// 平均LV
	public int		TeamPt;			// 総LV
	public int		TeamSizeNum;	// 隊員数
	public int		TeamSizePt;		// 隊員数PT
	public int		GGTypeA_Pt;		// Gギア タイプAPT
	public int		GGTypeS_Pt;		// Gギア タイプSPT
	public int		GGTypeE_Pt;		// Gギア タイプEPT
	public int		GGTypeT_Pt;		// Gギア タイプTPT
	public int		Difficulty;		// 難易度(=星数)
	public int		ProperLv;		// 推奨レベル
	public string	Icon;			// アイコン
}
