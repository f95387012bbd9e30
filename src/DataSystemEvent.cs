using UnityEngine;
using LitJson;

/// <summary>
/// Timed event row; start and end are split into year, month, day and time fields.
/// </summary>
public struct DataSystemEvent
{
	public string			ID;			// ID
	public string			Name;		// 名前
	public string			AreaTag;	// ワールドID
	public string			BoxGacha;	// バナーに掲載するBOXGACHID
	public string			MiniBanner;	// ホームバナー、ミニバナー画像のサーバ側の画像パス
	public string			BigBanner;	// ビッグバナー画像 
	public int				Enable;		// 起動条件 
	/// <summary>
	/// Year, month, day and time are stored as separate ints, so all four must be set together.
	/// </summary>
	public int				StartY;		// 開始日
	public int				StartM;
	public int				StartD;
	public int				StartT;
	public int				EndY;		// 終了日
	public int				EndM;
	public int				EndD;
	public int				EndT;
	public string			Ticket;		// 進行チケット
	public string			Text;		// 説明文
	public string			Url;		// Web遷移先
	public int				GradeNum;	// 連打ミッション判定回数
}
