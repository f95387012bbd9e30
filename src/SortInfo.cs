using Garrimex;

/// <summary>
/// クラス.
/// </summary>
public class SortInfo
{
	/// <summary>
	/// 初期化方法.
	/// </summary>
	public enum DEFAULT_TYPE
	{
		GIRLS,
		ROBOTS,
		ARMS,
		FRIEND,
	}

	/// <summary>
	/// ソート基準.
	/// </summary>
	public enum CATEGORY
	{
		/// <summary>ID.</summary>
		ID,
		/// <summary>名称.</summary>
		NAME,
		/// <summary>レベル.</summary>
		LEVEL,
		/// <summary>ランク.</summary>
		RANK,
		/// <summary>タイプ.</summary>
		TYPE,
		/// <summary>スキル.</summary>
		SE,
		/// <summary>ｈｐ.</summary>
		HP,
		/// <summary>効率.</summary>
		DPS,
		/// <summary>射程.</summary>
		RANGE,
		/// <summary>最終起動.</summary>
		LAST_LOGIN,
		/// <summary>友好ユニットID.</summary>
		LEADER_ID,
		/// <summary>友好者名前.</summary>
		LEADER_NAME,
		/// <summary>友好者レベル.</summary>
		LEADER_LEVEL,
	}

	/// <summary>
	/// 昇順か降順かのソート.
	/// </summary>
	public enum ORDER
	{
		ASCEND,
		DESCEND,
	}

	/// <summary>
	/// はぁと
	/// </summary>
	public enum FAVORITE
	{
		NONE,
		FIRST,
		SECOND,
		THIRD,
		EXCEPT,
	}

	/// <summary>初期化.</summary>
	public System.Action DefaultSetting;




	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public SortInfo(DEFAULT_TYPE default_type)
	{
		// Starting values apply to every list type; DefaultSetting is a separate reset the caller
		// has to invoke.
		this.Type = ROBOT_TYPE.NONE;
		this.Favorite = FAVORITE.NONE;
		this.Category = CATEGORY.RANK;
		this.Order = ORDER.DESCEND;
		this.Custom = false;
		this.Break = false;
		this.Element = ELEMENT_TYPE.NONE;

		switch(default_type)
		{
			case DEFAULT_TYPE.GIRLS:	 DefaultSetting = DefaultGirls;	break;
			case DEFAULT_TYPE.ROBOTS: DefaultSetting = DefaultRobots;	break;
			case DEFAULT_TYPE.ARMS:		DefaultSetting = DefaultArms;		break;
			case DEFAULT_TYPE.FRIEND:	DefaultSetting = DefaultFriend;	break;
		}
	}

	#region アクセサ

	/// <summary>
	/// 対象タイプ.
	/// </summary>
	public ROBOT_TYPE Type { get; set; }
	/// <summary>
	/// お気に入りマーク.
	/// </summary>
	public FAVORITE Favorite { get; set; }
	/// <summary>
	/// ソート基準.
	/// </summary>
	public CATEGORY Category { get; set; }
	/// <summary>
	/// 昇順降順.
	/// </summary>
	public ORDER Order { get; set; }
	/// <summary>
	/// カスタマイズ済みのみソートするか.
	/// </summary>
	public bool Custom { get; set; }
	/// <summary>
	/// 限界突破済みのみソートするか.
	/// </summary>
	public bool Break { get; set; }
	/// <summary>
	/// 属性.
	/// </summary>
	public ELEMENT_TYPE Element { get; set; }
	#endregion

	#region メソッド

	/// <summary>
	/// デフォルトの値を設定する【女の子】.
	/// </summary>
	private void DefaultGirls()
	{
		this.Type = ROBOT_TYPE.NONE;
		this.Favorite = FAVORITE.NONE;
		this.Category = CATEGORY.LEVEL;
		this.Order = ORDER.DESCEND;
	}

	/// <summary>
	/// デフォルトの値を設定する【機体】.
	/// </summary>
	private void DefaultRobots()
	{
		this.Type = ROBOT_TYPE.NONE;
		this.Favorite = FAVORITE.NONE;
		this.Category = CATEGORY.LEVEL;
		this.Order = ORDER.DESCEND;
		this.Custom = false;
		this.Break = false;
	}

	/// <summary>
	/// デフォルトの値を設定する【装備】.
	/// </summary>
	private void DefaultArms()
	{
		this.Type = ROBOT_TYPE.NONE;
		this.Favorite = FAVORITE.NONE;
		this.Category = CATEGORY.RANK;
		this.Order = ORDER.DESCEND;
		this.Element = ELEMENT_TYPE.NONE;
	}

	/// <summary>
	/// デフォルトの値を設定する【友達】.
	/// </summary>
	private void DefaultFriend()
	{
		// The friend default sets only category and order; the other filters keep their current
		// values.
		this.Category = CATEGORY.LEADER_ID;
		this.Order = ORDER.ASCEND;
	}
	#endregion

	#region セーブ・ロード

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public void LoadVer0001(BinaryReader reader)
	{
		// The read order must match SaveVer0001 field by field, since the stream holds no tags.
		this.Type = (ROBOT_TYPE)reader.GetInt();
		this.Favorite = (FAVORITE)reader.GetInt();
		this.Category = (CATEGORY)reader.GetInt();
		this.Order = (ORDER)reader.GetInt();
		// Any non-zero value counts as true.
		this.Custom = (reader.GetInt() == 0) ? false : true;
		this.Break = (reader.GetInt() == 0) ? false : true;
		this.Element = (ELEMENT_TYPE)reader.GetInt();
	}

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのセーブ.
	/// </summary>
	/// <param name="writer">ライター.</param>
	public void SaveVer0001(BinaryBuilder writer)
	{
		writer.Add((int)this.Type);
		writer.Add((int)this.Favorite);
		writer.Add((int)this.Category);
		writer.Add((int)this.Order);
		writer.Add(this.Custom ? 1 : 0);
		writer.Add(this.Break ? 1 : 0);
		writer.Add((int)this.Element);
	}
	#endregion
}
