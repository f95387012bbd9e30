//クエスト種別

public enum QUEST_TYPE
{
	/// <summary>
	/// NONE is -1 so TUTORIAL is 0; LENGTH is 7, the number of quest kinds.
	/// </summary>
	NONE = -1,

	TUTORIAL,		//	チュートリアル
	MAIN_QUEST,		//	メインクエスト
	EVENT,			//	イベント
	DAYLY_QUEST,	//	デイリー
	WEEKLY_QUEST,	//	ウィークリー
	MONTHLY_QUEST,	//	マンスリー
	ARENA_QUEST,	//	アリーナ（個人戦）

	LENGTH,
};
