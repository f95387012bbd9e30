/// <summary>
/// パッケージ内 (Resources) のデータ名一覧。名前順 (序数比較) に並ぶ
/// </summary>
public static class Data
{
	/// <summary>
	/// Index 4 (TOS) is the start-up screen atlas that StartUp shows while the TOS_DISP_TIME runs.
	/// </summary>
	public static readonly string[] PkgAtlasList =
	{
		"PkgAtlas/Connection",
		"PkgAtlas/LoadScreen",
		"PkgAtlas/Maintenance",
		"PkgAtlas/SysWindow",
		"PkgAtlas/TOS",
		"PkgAtlas/TouchEffect",
	};

	/// <summary>
	/// Index 8 (TOS) is the start-up screen animation, drawn with PkgAtlasList[4].
	/// </summary>
	public static readonly string[] PkgAeList =
	{
		"PkgAe/Connection",
		"PkgAe/LoadGauge",
		"PkgAe/LoadNum",
		"PkgAe/LoadScreen",
		"PkgAe/LoadTips",
		"PkgAe/Maintenance",
		"PkgAe/SysWindow_01",
		"PkgAe/SysWindow_02",
		"PkgAe/TOS",
		"PkgAe/Ticker",
		"PkgAe/TouchEffect",
	};
}
