/// <summary>
/// Defines int constants 0 to 98 with no gaps or repeats, in the ordinal character order of the
/// names. Series without zero padding therefore leave numeric order once they pass nine, as the
/// STARESULTBACK entries show.
/// </summary>
public class AtlasFactoryRoboMerge {

	public const int ARROW = 0;
	public const int AUTOSELECTBUTTON1 = 1;
	public const int AUTOSELECTBUTTON2 = 2;
	public const int BASE2 = 3;
	public const int BASECHANGEBUTTON = 4;
	public const int BASESELECTBTN1 = 5;
	public const int BASESELECTBTN2 = 6;
	/// <summary>
	/// BASESLECTBUTTONFONT is 7, after BASESELECTBTN2 at 6, since 'E' sorts before 'L' at the sixth
	/// character.
	/// </summary>
	public const int BASESLECTBUTTONFONT = 7;
	public const int CIRCLEWHITE = 8;
	public const int CIRCLEYELLOW01 = 9;
	public const int CIRCLEYELLOW02 = 10;
	/// <summary>
	/// FONTLV1, FONTLV2 and FONTLVMAX are 11 to 13; digits sort before letters, so MAX comes last.
	/// </summary>
	public const int FONTLV1 = 11;
	public const int FONTLV2 = 12;
	public const int FONTLVMAX = 13;
	public const int FONTSTATUS1 = 14;
	public const int FONTSTATUS2 = 15;
	public const int FONTSTATUS3 = 16;
	public const int FONTSTATUS4 = 17;
	public const int FONTSTATUS5 = 18;
	public const int FONTSTATUS6 = 19;
	public const int HINT1 = 20;
	public const int HINT2 = 21;
	public const int HINT3 = 22;
	public const int HINT4 = 23;
	public const int LISTRARITYSTAR1 = 24;
	public const int LISTRARITYSTAR2 = 25;
	public const int LISTRARITYSTAR3 = 26;
	public const int MERGEBTNFONT1 = 27;
	public const int MERGEBTNFONT2 = 28;
	public const int MERGEBTNFONT3 = 29;
	public const int MERGESELECTBUTTON1 = 30;
	public const int MERGESELECTBUTTON2 = 31;
	public const int NAMEWIN1 = 32;
	public const int NAMEWIN2 = 33;
	public const int NAMEWIN3 = 34;
	public const int NAMEWIN4 = 35;
	public const int NAMEWIN5 = 36;
	public const int NEXTBTN = 37; 
	public const int NEXTEXP1 = 38;
	public const int NEXTEXP2 = 39;
	public const int NEXTEXPBAR = 40;
	public const int NEXTEXPFRAME = 41;
	public const int ONLYGGNAME = 42;
	public const int PARALINE1 = 43;
	public const int PARALINE2 = 44;
	public const int PARTICLE01 = 45;
	public const int PARTICLE02 = 46;
	public const int PARTICLE03 = 47;
	public const int RAINBOWLINE = 48;
    public const int RANKUPBTN1_1 = 49;
    public const int RANKUPBTN1_2 = 50;
    public const int RANKUPBTN2_1 = 51;
    public const int RANKUPBTN2_2 = 52;
    public const int RELEASEFONT = 53;
	public const int SELECTFRAME1 = 54;
	public const int SELECTFRAME2 = 55;
	public const int SELECTFRAME3 = 56;
	/// <summary>
	/// SKILLFONT (57) precedes SKILLFONT2 and SKILLFONT3 because a name sorts before the names it
	/// is a prefix of; there is no SKILLFONT1.
	/// </summary>
	public const int SKILLFONT = 57;
	public const int SKILLFONT2 = 58;
	public const int SKILLFONT3 = 59;
	public const int SKILLGAUGE = 60;
	public const int SKILLREMODELING1 = 61;
	public const int SKILLREMODELING2 = 62;
	public const int SKILLUP_K = 63;
	public const int SKILLUP_L = 64;
	public const int SKILLUP_P = 65;
	public const int SKILLUP_S = 66;
	public const int SKILLUP_T = 67;
	public const int SKILLUP_U = 68;
	/// <summary>
	/// SKILREMODELINGFONT at 69 follows every SKILL name because 'R' sorts after 'L' at the fifth
	/// character.
	/// </summary>
	public const int SKILREMODELINGFONT = 69;
	public const int SOZAISTAUP1 = 70;
	public const int STARANK01 = 71;
	public const int STARANK02 = 72;
	public const int STARANK03 = 73;
	public const int STARANK04 = 74;
	public const int STARANK05 = 75;
	public const int STARANK06 = 76;
	public const int STARESULT01 = 77;
	public const int STARESULT02 = 78;
	/// <summary>
	/// STARESULTBACK1 to STARESULTBACK15 fill 79 to 93 in the order 1, 10 to 15, then 2 to 9:
	/// STARESULTBACK1 + 1 is 80, which is STARESULTBACK10, and STARESULTBACK2 is 86, so adding a
	/// suffix to a base value does not reach the matching entry.
	/// </summary>
	public const int STARESULTBACK1 = 79;
	public const int STARESULTBACK10 = 80;
	public const int STARESULTBACK11 = 81;
	public const int STARESULTBACK12 = 82;
	public const int STARESULTBACK13 = 83;
	public const int STARESULTBACK14 = 84;
	public const int STARESULTBACK15 = 85;
	public const int STARESULTBACK2 = 86;
	public const int STARESULTBACK3 = 87;
	public const int STARESULTBACK4 = 88;
	public const int STARESULTBACK5 = 89;
	public const int STARESULTBACK6 = 90;
	public const int STARESULTBACK7 = 91;
	public const int STARESULTBACK8 = 92;
	public const int STARESULTBACK9 = 93;
	public const int STARESULTBALLOON1 = 94;
	public const int STARESULTBALLOON2 = 95;
	public const int STARESULTTEXT = 96;
	public const int WHITE = 97;
	/// <summary>
	/// WHITELINE at 98 is the highest value and follows WHITE, its prefix.
	/// </summary>
	public const int WHITELINE = 98;
}
