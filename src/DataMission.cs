using UnityEngine;
using LitJson;

/// <summary>
/// Mission row; ControlFlag links it to a progress flag, and Difficulty is a star count.
/// </summary>
public struct DataMission
{
	public string	ID;				// ミッションID
	public string	StarSystemID;	// 母星系ID
	public string	Area;			// エリアID
	public string	Mission;		// ミッション名
	public string	MissionInfo;	// 説明文
	public string	ControlFlag;	// 進行フラグ
	public int		Difficulty;		// 難易度(=星数)
	public int		ProperLv;		// 推奨レベル
	public string	Icon;			// アイコン
	public string	Restrict;		// 入場制限
	public string	RestrictOpt;	// 強化用オプション
}
