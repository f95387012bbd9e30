/// <summary>
/// Defines twelve consecutive int indices 0 to 11, CELLBASE through GIRLSHEX. GIRLSNAMECELL1 and 2
/// are 1 and 2, while GIRLSNAMEBASE sits apart at 6.
/// </summary>
public class AeProbeResultCell_Girls
{
	public const int CELLBASE = 0;

	public const int GIRLSNAMECELL1 = 1;

	public const int GIRLSNAMECELL2 = 2;

	public const int NEXTFONT = 3;

	public const int LVMAX = 4;

	public const int LVFONT = 5;

	public const int GIRLSNAMEBASE = 6;

	public const int NEXTEXP = 7;

	public const int GETEXP = 8;

	public const int GIRLSLEVEL = 9;

	public const int GIRLSNAME = 10;

	public const int GIRLSHEX = 11;
}
