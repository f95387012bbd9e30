/*
 * Declares fifty-eight integer constants valued 0 through 57, dense and in ordinal name order.
 * BACKBLACK through GETSTATUSWIN5 have the same values, 0 to 21, as in AtlasStartingGirls. The
 * twelve GIRLSNAME entries at 22 to 33 push every later shared name up by 12. The seven TYPENAME
 * entries push VOICEBUTTON up by 19 in all, from 38 there to 57 here.
 */
using UnityEngine;

public class AtlasStargazerGirls {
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
	/// <summary>
	/// GIRLSNAME01 to GIRLSNAME12 run 22 to 33, so GIRLSNAMEn is 21 plus n for n from 1 to 12.
	/// </summary>
	public const int GIRLSNAME01	= 22;
	public const int GIRLSNAME02	= 23;
	public const int GIRLSNAME03	= 24;
	public const int GIRLSNAME04	= 25;
	public const int GIRLSNAME05	= 26;
	public const int GIRLSNAME06	= 27;
	public const int GIRLSNAME07	= 28;
	public const int GIRLSNAME08	= 29;
	public const int GIRLSNAME09	= 30;
	public const int GIRLSNAME10	= 31;
	public const int GIRLSNAME11	= 32;
	public const int GIRLSNAME12	= 33;
	public const int GIRLSSELECTBG01	= 34;
	public const int GIRLSSELECTBG02	= 35;
	public const int GIRLSSELECTBG03	= 36;
	public const int GIRLSSELECTFRAME03	= 37;
	public const int PARAFRAME	= 38;
	public const int PARAGROWBAR	= 39;
	public const int PARAPLUSBAR	= 40;
	public const int STANUMK	= 41;
	public const int STARANK01	= 42;
	public const int STARANK02	= 43;
	public const int STARANK03	= 44;
	public const int STARANK04	= 45;
	public const int STARANK05	= 46;
	public const int STARANK06	= 47;
	public const int STATUSFONT	= 48;
	public const int SWIPEFONT	= 49;
	/// <summary>
	/// TYPENAME01 to TYPENAME07 run 50 to 56, so TYPENAMEn is 49 plus n.
	/// </summary>
	public const int TYPENAME01	= 50;
	public const int TYPENAME02	= 51;
	public const int TYPENAME03	= 52;
	public const int TYPENAME04	= 53;
	public const int TYPENAME05	= 54;
	public const int TYPENAME06	= 55;
	public const int TYPENAME07	= 56;
	public const int VOICEBUTTON	= 57;
}
