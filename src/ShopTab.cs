//ゲームショップのタブ
public enum SHOPTAB
{
	/// <summary>
	/// NONE is 0 here, so the real tabs run 1 to 4 and LENGTH is 5.
	/// </summary>
	NONE = 0,
	RESOURCE,//資源,
	BATTLE,//使用アイテム,
	USEFUL,//便利アイテム,
	OTHERS,//その他
	LENGTH

};
