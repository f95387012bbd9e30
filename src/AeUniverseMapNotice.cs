/// <summary>
/// Declares two independent sets of constants, each starting at 0. One set holds three values, IN,
/// LOOP and OUT; the other holds twenty values, 0 to 19.
/// </summary>
public class AeUniverseMapNotice {
	public const int IN   = 0;
	public const int LOOP = 1;
	public const int OUT  = 2;

	/// <summary>
	/// Because the second set restarts at 0, AREAWINTCL equals IN and AREAWINTL equals OUT, which
	/// is 2. A bare value does not tell which set it came from.
	/// </summary>
	public const int AREAWINTCL = 0;
	public const int AREAWINTCR = 1;
	public const int AREAWINTL = 2;
	public const int AREAWINTR = 3;
	public const int AREAWINFONT = 4;
	public const int AREAWIN = 5;
	public const int OPENAREATEXT = 6;
	public const int AREAWINCELL2 = 7;
	public const int AREAWINCELL1 = 8;
	public const int NOTICECALLWIN1R = 9;
	public const int NOTICECALLWIN1L = 10;
	public const int NOTICECALLWIN2 = 11;
	public const int NOTICECALLFONT = 12;
	public const int NOTICECALLEFFECT = 13;
	public const int NOTICEWIN3 = 14;
	public const int NOTICEWIN2 = 15;
	public const int NOTICEWIN1 = 16;
	public const int NOTICEVICECAPWIN = 17;
	public const int VICECAPTAINIMAGE = 18;
	public const int NOTICETEXT = 19;
}
