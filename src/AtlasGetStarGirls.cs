/// <summary>
/// Numbers 29 names 0 to 28 as int constants in ASCII name order, with no other members. Several
/// names also appear in AtlasGachaResult with other values, such as BACKBLACK 1 here and 2 there,
/// so uses must keep the class qualifier.
/// </summary>
public class AtlasGetStarGirls
{
	public const int ADVWIN = 0;
	public const int BACKBLACK = 1;
	public const int CIRCLEWHITE = 2;
	public const int FONTSTATUS5 = 3;
	public const int GETBG01 = 4;
	public const int GETFONT01 = 5;
	/// <summary>
	/// GETSTATUSWINn is n + 5.
	/// </summary>
	public const int GETSTATUSWIN1 = 6;
	public const int GETSTATUSWIN2 = 7;
	public const int GETSTATUSWIN3 = 8;
	public const int GETSTATUSWIN4 = 9;
	public const int GETSTATUSWIN5 = 10;
	public const int LINE = 11;
	public const int NEXTBTN = 12;
	public const int PARAFRAME = 13;
	public const int PARAGROWBAR = 14;
	public const int PARAPLUSBAR = 15;
	public const int PARTICLE01 = 16;
	public const int SHINE01 = 17;
	public const int STANUMK = 18;
	public const int STARANK01 = 19;
	public const int STARANK02 = 20;
	public const int STARANK03 = 21;
	public const int STARANK04 = 22;
	public const int STARANK05 = 23;
	public const int STARANK06 = 24;
	public const int STARPARTICLE02 = 25;
	public const int STATUSFONT = 26;
	public const int TAPICON = 27;
	public const int WHITE = 28;
}
