/*
 * Declares flag categories and a value record of one event flag; FLAG_TYPE runs from FG_SYS at 0
 * to FG_CE at 8, so LENGTH is 9.
 */
using UnityEngine;
using LitJson;

public enum FLAG_TYPE {
	NONE = -1,
	FG_SYS,					// システムフラグ
	FG_MM,					// メインメニュー
	FG_PM,					// パーティ編成
	FG_TR,					// 編成
	FG_MT,					// 出撃準備
	FG_DL,					// 指令室
	FG_WL,					// ワールドマップ
	FG_ML,					// ミッションリスト
	FG_CE,					// 制圧戦
	LENGTH
}

public struct DataEventFlag
{
	public string				ID;
	public FLAG_TYPE			Type;
	public int					InitStatus;
	public string				EnableFlag;
	public COUNT_FACTOR			CountFactor;
	public int					CountParam;
	public SUCCESS_FACTOR		SuccessFactor;
	public int					SuccessParam;
}
