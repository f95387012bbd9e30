/// <summary>
/// Names 76 integer indices, 0 to 75, numbered without gaps in the sorted order of the names, so
/// inserting or renaming one shifts all later values. Names shared with the power-up set do not
/// share values: here STARANK01 is 67 and WHITE is 75, there they are 50 and 73, so constants from
/// one class can't stand in for the other. Consecutive runs allow offset arithmetic: ROBOSTAWIN01
/// to ROBOSTAWIN10 span 54 to 63, so ROBOSTAWIN01 + 4 is ROBOSTAWIN05 (58), and RANKUPBTNFONT01 to
/// RANKUPBTNFONT05 span 40 to 44.
/// </summary>
public class AtlasGirlsRankUp
{
	public const int ARROW = 0;
	public const int BACKBLACK = 1;
	public const int BASE2 = 2;
	public const int BASECHANGEBTN = 3;
	public const int BASESELECTBTN1 = 4;
	public const int BASESELECTBTN2 = 5;
	public const int BASESELECTBTNFONT = 6;
	public const int CIRCLE01 = 7;
	public const int CIRCLE02 = 8;
	public const int CIRCLEGREEN = 9;
	public const int CIRCLEWHITE = 10;
	public const int CREDITICON = 11;
	public const int CREDITS = 12;
	public const int GIRLSPOWERUPBG = 13;
	public const int GIRLSSTAWINFONT3 = 14;
	public const int GIRLSSTAWINFONT4 = 15;
	public const int HINT1 = 16;
	public const int HINT2 = 17;
	public const int HINT3 = 18;
	public const int HINTBASE1 = 19;
	public const int HINTBASE2 = 20;
	public const int ITEMICONFRAME = 21;
	public const int LISTRARITYSTAR2 = 22;
	public const int MATERIALWIN = 23;
	public const int MATERIALWINFONT5 = 24;
	public const int MATERIALWINSLASH01 = 25;
	public const int MATERIALWINSLASH02 = 26;
	public const int MATERIALWINSLASH03 = 27;
	public const int MESSAGEWINDOWBASE1 = 28;
	public const int MESSAGEWINDOWBASE2 = 29;
	public const int MESSAGEWINDOWNAMEPLATE1 = 30;
	public const int MESSAGEWINDOWNAMEPLATE2 = 31;
	public const int NEXTBTN = 32;
	public const int PARTICLE01 = 33;
	public const int PARTICLE02 = 34;
	public const int RANKUPBTN01 = 35;
	public const int RANKUPBTN1_1 = 36;
	public const int RANKUPBTN1_2 = 37;
	public const int RANKUPBTN2_1 = 38;
	public const int RANKUPBTN2_2 = 39;
	public const int RANKUPBTNFONT01 = 40;
	public const int RANKUPBTNFONT02 = 41;
	public const int RANKUPBTNFONT03 = 42;
	public const int RANKUPBTNFONT04 = 43;
	public const int RANKUPBTNFONT05 = 44;
	public const int RANKUPRESULT_EF = 45;
	public const int RANKUPRESULT_K = 46;
	public const int RANKUPRESULT_N = 47;
	public const int RANKUPRESULT_P = 48;
	public const int RANKUPRESULT_R = 49;
	public const int RANKUPRESULT_T = 50;
	public const int RANKUPRESULT_U = 51;
	public const int RANKUPSTATUSWIN = 52;
	public const int RARITYMAX = 53;
	public const int ROBOSTAWIN01 = 54;
	public const int ROBOSTAWIN02 = 55;
	public const int ROBOSTAWIN03 = 56;
	public const int ROBOSTAWIN04 = 57;
	public const int ROBOSTAWIN05 = 58;
	public const int ROBOSTAWIN06 = 59;
	public const int ROBOSTAWIN07 = 60;
	public const int ROBOSTAWIN08 = 61;
	public const int ROBOSTAWIN09 = 62;
	public const int ROBOSTAWIN10 = 63;
	public const int ROBOSTAWINFONT1 = 64;
	public const int ROBOSTAWINFONT2 = 65;
	public const int ROBOSTAWINK1 = 66;
	public const int STARANK01 = 67;
	public const int STARANK02 = 68;
	public const int STARANK03 = 69;
	public const int STARANK04 = 70;
	public const int STARANK05 = 71;
	public const int STARANK06 = 72;
	public const int STARPARTICLE01 = 73;
	public const int STARPARTICLE02 = 74;
	public const int WHITE = 75;
}
