//ロボットの移動タイプの定義

public enum MOVE_TYPE
{
	NONE = -1,

	NEAR = 0,
	MIDDLE,
	FAR,

	/// <summary>
	/// LENGTH equals 3, counting the move types after NONE.
	/// </summary>
	LENGTH,
}
