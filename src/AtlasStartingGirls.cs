/*
 * Declares thirty-nine integer constants valued 0 through 38, dense and in ordinal name order.
 * Names shared with AtlasStargazerGirls match in value only up to GETSTATUSWIN5 at 21. From
 * GIRLSSELECTBG01 through SWIPEFONT the same name is 12 lower here, and VOICEBUTTON is 19 lower.
 */
using UnityEngine;

public class AtlasStartingGirls {
	public const int BACKBLACK	= 0;
	public const int BUTTONCENTER1	= 1;
	public const int BUTTONLEFT1	= 2;
	public const int BUTTONLEFT2	= 3;
	public const int BUTTONLINE	= 4;
	public const int BUTTONRIGHT1	= 5;
	public const int BUTTONRIGHT2	= 6;
	public const int CELECTFONT	= 7;
	public const int CV	= 8;
	public const int CVBACK01	= 9;
	public const int CVBACK02	= 10;
	public const int FONTB05	= 11;
	public const int FONTB07	= 12;
	public const int FONTSTATUS5	= 13;
	public const int FUKIDASIWIN1	= 14;
	public const int FUKIDASIWIN2	= 15;
	public const int FUKIDASIWIN3	= 16;
	public const int GETSTATUSWIN1	= 17;
	public const int GETSTATUSWIN2	= 18;
	public const int GETSTATUSWIN3	= 19;
	public const int GETSTATUSWIN4	= 20;
	public const int GETSTATUSWIN5	= 21;
	public const int GIRLSSELECTBG01	= 22;
	public const int GIRLSSELECTBG02	= 23;
	public const int GIRLSSELECTBG03	= 24;
	public const int GIRLSSELECTFRAME03	= 25;
	public const int PARAFRAME	= 26;
	public const int PARAGROWBAR	= 27;
	public const int PARAPLUSBAR	= 28;
	public const int STANUMK	= 29;
	/// <summary>
	/// STARANK01 to STARANK06 run 30 to 35, so STARANKn is 29 plus n; the same six names start at
	/// 42, 36 and 40 in other classes in this set.
	/// </summary>
	public const int STARANK01	= 30;
	public const int STARANK02	= 31;
	public const int STARANK03	= 32;
	public const int STARANK04	= 33;
	public const int STARANK05	= 34;
	public const int STARANK06	= 35;
	public const int STATUSFONT	= 36;
	public const int SWIPEFONT	= 37;
	public const int VOICEBUTTON	= 38;
}
