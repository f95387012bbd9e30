/// <summary>
/// Declares eleven constants numbered 0 to 10. TAPAREA is the highest value at 10.
/// </summary>
public class AeUniverseMapListCell_Area {
	public const int LISTCELL3 = 0;
	public const int LISTCELL2 = 1;
	public const int LISTCELL1 = 2;
	public const int AREANAME = 3;
	public const int EXPLANATIONTEXT = 4;
	public const int LISTICONBG = 5;
	public const int LISTFRAME2 = 6;
	public const int LISTFRAME1 = 7;
	public const int LISTMARK = 8;
	public const int LISTFRAMEFONT1 = 9;
	public const int TAPAREA = 10;
}
