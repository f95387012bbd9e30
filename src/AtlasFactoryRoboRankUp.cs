/// <summary>
/// Defines int constants 0 to 66 with no gaps or repeats, in the ordinal character order of the
/// names.
/// </summary>
public class AtlasFactoryRoboRankUp {

	public const int ARROW = 0;
	public const int BASE2 = 1;
	public const int BASECHANGEBTN = 2;
	public const int BASESELECTBTN1 = 3;
	public const int BASESELECTBTN2 = 4;
	public const int BASESELECTBTNFONT = 5;
	/// <summary>
	/// CIRCLE01 and CIRCLE02 (6, 7) come before CIRCLEGREEN and CIRCLEWHITE (8, 9) because digits
	/// sort before letters.
	/// </summary>
	public const int CIRCLE01 = 6;
	public const int CIRCLE02 = 7;
	public const int CIRCLEGREEN = 8;
	public const int CIRCLEWHITE = 9;
	public const int CREDITICON = 10;
	public const int HINT1 = 11;
	public const int HINT2 = 12;
	public const int HINT3 = 13;
	public const int ITEMICONFRAME = 14;
	public const int LISTRARITYSTAR1 = 15;
	public const int LISTRARITYSTAR2 = 16;
	public const int LISTRARITYSTAR3 = 17;
	public const int MATERIALWIN = 18;
	/// <summary>
	/// MATERIALWINFONT5 is the only MATERIALWINFONT entry and sits at 19, between MATERIALWIN and
	/// the three MATERIALWINSLASH entries.
	/// </summary>
	public const int MATERIALWINFONT5 = 19;
	public const int MATERIALWINSLASH01 = 20;
	public const int MATERIALWINSLASH02 = 21;
	public const int MATERIALWINSLASH03 = 22;
	public const int NEXTBTN = 23;
	public const int ONLYGGNAME = 24;
	public const int PARTICLE01 = 25;
	public const int PARTICLE02 = 26;
    public const int RANKUPBTN1_1 = 27;
    public const int RANKUPBTN1_2 = 28;
    public const int RANKUPBTN2_1 = 29;
    public const int RANKUPBTN2_2 = 30;
    public const int RANKUPBTNFONT01 = 31;
	public const int RANKUPBTNFONT02 = 32;
	public const int RANKUPBTNFONT03 = 33;
	public const int RANKUPBTNFONT04 = 34;
	public const int RANKUPBTNFONT05 = 35;
	/// <summary>
	/// RANKUPRESULT_EF to RANKUPRESULT_U are 36 to 42 here and 73 to 79 in AtlasFactoryArmsBuild, a
	/// constant gap of 37.
	/// </summary>
	public const int RANKUPRESULT_EF = 36;
	public const int RANKUPRESULT_K = 37;
	public const int RANKUPRESULT_N = 38;
	public const int RANKUPRESULT_P = 39;
	public const int RANKUPRESULT_R = 40;
	public const int RANKUPRESULT_T = 41;
	public const int RANKUPRESULT_U = 42;
	public const int RARITYMAX = 43;
	public const int ROBORESULTSTATUSWIN1 = 44;
	public const int ROBORESULTSTATUSWIN2 = 45;
	public const int ROBORESULTSTATUSWIN3 = 46;
	public const int ROBORESULTSTATUSWIN4 = 47;
	public const int ROBORESULTSTATUSWIN5 = 48;
	/// <summary>
	/// ROBOSTAWIN1 (49) sits between ROBORESULTSTATUSWIN5 (48) and ROBOSTAWINFONT1 (50);
	/// ROBOSTAWINFONT1 + k - 1 gives ROBOSTAWINFONTk for k from 1 to 7, ending at 56.
	/// </summary>
	public const int ROBOSTAWIN1 = 49;
	public const int ROBOSTAWINFONT1 = 50;
	public const int ROBOSTAWINFONT2 = 51;
	public const int ROBOSTAWINFONT3 = 52;
	public const int ROBOSTAWINFONT4 = 53;
	public const int ROBOSTAWINFONT5 = 54;
	public const int ROBOSTAWINFONT6 = 55;
	public const int ROBOSTAWINFONT7 = 56;
	public const int ROBOSTAWINK1 = 57;
	/// <summary>
	/// STARANK01 to STARANK06 are 58 to 63 here but 71 to 76 in AtlasFactoryRoboMerge.
	/// </summary>
	public const int STARANK01 = 58;
	public const int STARANK02 = 59;
	public const int STARANK03 = 60;
	public const int STARANK04 = 61;
	public const int STARANK05 = 62;
	public const int STARANK06 = 63;
	public const int STARPARTICLE01 = 64;
	public const int STARPARTICLE02 = 65;
	public const int WHITE = 66;
}
