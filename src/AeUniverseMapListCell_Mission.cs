/// <summary>
/// Declares twenty-four constants numbered 0 to 23. Three extra LISTCELL entries come first, and
/// favorite, event and gray entries are added in the middle.
/// </summary>
public class AeUniverseMapListCell_Mission {
	public const int LISTCELL6 = 0;
	public const int LISTCELL5 = 1;
	public const int LISTCELL4 = 2;
	public const int LISTCELL3 = 3;
	public const int LISTCELL2 = 4;
	public const int LISTCELL1 = 5;
	/// <summary>
	/// Shared names do not match AeUniverseMapListCell_Area: AREANAME is 6 here against 3 there,
	/// and TAPAREA is 23 against 10.
	/// </summary>
	public const int AREANAME = 6;
	public const int EXPLANATIONTEXT = 7;
	public const int LISTFAVORITEMARK = 8;
	public const int FAVORITEBTNAREA = 9;
	public const int AREALV = 10;
	public const int LISTEVENTICONBG = 11;
	public const int EVENTFONT = 12;
	public const int EVENTFRAMER = 13;
	public const int EVENTFRAMEC = 14;
	public const int EVENTFRAMEL = 15;
	public const int LISTICONBG = 16;
	public const int LISTFRAME2 = 17;
	public const int LISTFRAME1 = 18;
	public const int LISTMARK = 19;
	public const int LISTFRAMEFONT1 = 20;
	public const int GRAY2 = 21;
	public const int GRAY1 = 22;
	public const int TAPAREA = 23;
}
