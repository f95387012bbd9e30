/// <summary>
/// Names 75 integer indices, 0 to 74, numbered without gaps in the string-sorted order of the
/// names, which is why STARESULTBACK10 is 59 while STARESULTBACK2 is 62. Because each value is its
/// position in that order, adding, removing or renaming a constant shifts every value after it.
/// Since these are C# const fields, their values are compiled into any code that uses them, so such
/// code must be rebuilt after a change. Runs like FONTSTATUS1 to FONTSTATUS6 (16 to 21) and
/// STARANK01 to STARANK06 (50 to 55) are consecutive, so FONTSTATUS1 + 3 equals FONTSTATUS4, which
/// is 19.
/// </summary>
public class AtlasGirlsPowerUp
{
	public const int AUTOSELECTBUTTON1 = 0;
	public const int AUTOSELECTBUTTON2 = 1;
	public const int BASE2 = 2;
	public const int BASECHANGEBUTTON = 3;
	public const int BASESELECTBTN1 = 4;
	public const int BASESELECTBTN2 = 5;
	public const int BASESELECTBUTTONFONT = 6;
	public const int CIRCLEWHITE = 7;
	public const int CIRCLEYELLOW01 = 8;
	public const int CIRCLEYELLOW02 = 9;
	public const int FINDMARK = 10;
	public const int FINDRESULTBALLOON = 11;
	public const int FINDRESULTFRAME = 12;
	public const int FINDRESULTMARK = 13;
	public const int FONTLV1 = 14;
	public const int FONTLV2 = 15;
	public const int FONTSTATUS1 = 16;
	public const int FONTSTATUS2 = 17;
	public const int FONTSTATUS3 = 18;
	public const int FONTSTATUS4 = 19;
	public const int FONTSTATUS5 = 20;
	public const int FONTSTATUS6 = 21;
	public const int GIRLSPOWERUPBG = 22;
	public const int HINT1 = 23;
	public const int HINT2 = 24;
	public const int HINT3 = 25;
	public const int HINT4 = 26;
	public const int HINTBASE1 = 27;
	public const int HINTBASE2 = 28;
	public const int MERGESELECTBUTTON1 = 29;
	public const int MERGESELECTBUTTON2 = 30;
	public const int MESSAGEWINDOWBASE1 = 31;
	public const int MESSAGEWINDOWBASE2 = 32;
	public const int MESSAGEWINDOWNAMEPLATE1 = 33;
	public const int MESSAGEWINDOWNAMEPLATE2 = 34;
	public const int NEXTBTN = 35;
	public const int PARAFRAME = 36;
	public const int PARAGROWBAR = 37;
	public const int PARAPLUSBAR = 38;
	public const int PARTICLE01 = 39;
	public const int PARTICLE02 = 40;
	public const int PARTICLE03 = 41;
	public const int RAINBOWLINE = 42;
	public const int RANKUPBTN1_1 = 43;
	public const int RANKUPBTN1_2 = 44;
	public const int RANKUPBTN2_1 = 45;
	public const int RANKUPBTN2_2 = 46;
	public const int SOZAISTAUP1 = 47;
	public const int STABROKENLINE = 48;
	public const int STANUMK = 49;
	public const int STARANK01 = 50;
	public const int STARANK02 = 51;
	public const int STARANK03 = 52;
	public const int STARANK04 = 53;
	public const int STARANK05 = 54;
	public const int STARANK06 = 55;
	public const int STARESULT01 = 56;
	public const int STARESULT02 = 57;
	public const int STARESULTBACK1 = 58;
	public const int STARESULTBACK10 = 59;
	public const int STARESULTBACK11 = 60;
	public const int STARESULTBACK12 = 61;
	public const int STARESULTBACK2 = 62;
	public const int STARESULTBACK3 = 63;
	public const int STARESULTBACK4 = 64;
	public const int STARESULTBACK5 = 65;
	public const int STARESULTBACK6 = 66;
	public const int STARESULTBACK7 = 67;
	public const int STARESULTBACKFONT = 68;
	public const int STARESULTBALLOON = 69;
	public const int STARESULTTEXT = 70;
	public const int STAUPBUTTONFONT1 = 71;
	public const int STAUPBUTTONFONT2 = 72;
	public const int WHITE = 73;
	public const int WHITELINE = 74;
}
