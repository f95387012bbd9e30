/// <summary>
/// モーションのステート管理
/// </summary>
public struct CinemaRequest
{
	/// <summary>
	/// 使う武装
	/// </summary>
	public HoldArms Arms;
	/// <summary>
	/// 誰が使うか
	/// </summary>
	public SpaceMap_Unit Mine;
	/// <summary>
	/// 誰が対象か
	/// </summary>
	public IBulletTarget Target;

	/// <summary>
	/// 初期化
	/// </summary>
	public CinemaRequest(HoldArms arms, SpaceMap_Unit mine, IBulletTarget target)
	{
		Arms = arms;
		Mine = mine;
		Target = target;
	}

	/// <summary>
	/// プレイヤーサイドか、エネミーサイドか
	/// </summary>
	public FORCE Force
	{
		get
		{
			// Taken from the user's unit; Mine must be set before this is read.
			return Mine.GUnit.Force;
		}
	}
}
