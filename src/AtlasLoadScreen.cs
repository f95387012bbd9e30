/// <summary>
/// Twenty-four consecutive indices, 0 to 23. LOADN0 to LOADN9 sit at 10 to 19, so LOADN0 plus a
/// digit gives that digit's constant, for example 10 + 7 = 17 = LOADN7.
/// </summary>
public class AtlasLoadScreen
{
	public const int BACK = 0;
	public const int BACKCLOUD = 1;
	public const int CIRCLE1 = 2;
	public const int CIRCLE2 = 3;
	public const int CIRCLE3 = 4;
	public const int CIRCLE4 = 5;
	public const int GAUGE = 6;
	public const int GAUGEBASE = 7;
	public const int GAUGEEF = 8;
	public const int LOADINGPERCENT = 9;
	public const int LOADN0 = 10;
	public const int LOADN1 = 11;
	public const int LOADN2 = 12;
	public const int LOADN3 = 13;
	public const int LOADN4 = 14;
	public const int LOADN5 = 15;
	public const int LOADN6 = 16;
	public const int LOADN7 = 17;
	public const int LOADN8 = 18;
	public const int LOADN9 = 19;
	public const int MESWIN1 = 20;
	public const int MESWIN2 = 21;
	public const int MESWIN3 = 22;
	public const int MESWIN4 = 23;
}
