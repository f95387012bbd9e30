//戦闘開始贈与報酬条件成立
public enum SUCCESS_FACTOR
{
	/// <summary>
	/// NONE is -1 so CHECK_COUNT is 0; LENGTH is 5.
	/// </summary>
	NONE = -1,

	CHECK_COUNT,		//回数チェック
	CHECK_RANK,			//ランクチェック
	CHECK_FRIEND,		//フレンドチェック
	CHECK_TOTAL_LOGIN,	//累計ログイン回数
	CHECK_CONTINUOUS_LOGIN,	//連続ログイン回数

	LENGTH,
};
