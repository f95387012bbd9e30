/// <summary>
/// アセットの番号。グループごとのアセット一覧の添字で、AssetManager が名前と相互に変換する
/// </summary>
public enum Id
{
	UNDEFINE = -1,
}
