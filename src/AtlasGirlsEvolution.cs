/*
 * Gives 75 int constants, numbered 0 to 74 with no gaps, listed in ASCII order of their names so
 * that each value equals the name's position in that sorted list. Being const, the values are
 * copied into the code that uses them at compile time, so a changed number reaches code in other
 * assemblies only after it is rebuilt.
 */
using UnityEngine;

public class AtlasGirlsEvolution
{
	/// <summary>
	/// Numbering starts at zero, so BACKBLACK takes 0 and every value doubles as a zero-based
	/// position.
	/// </summary>
	public const int BACKBLACK					=  0;
	public const int BASE2						=  1;
	public const int BASECHANGEBTN				=  2;
	public const int BASESELECTBTN1				=  3;
	public const int BASESELECTBTN2				=  4;
	public const int BASESELECTBTNFONT02		=  5;
	public const int CIRCLE01					=  6;
	public const int CIRCLE02					=  7;
	public const int CIRCLEGREEN				=  8;
	public const int CIRCLEWHITE				=  9;
	public const int CREDITICON					= 10;
	public const int CREDITS					= 11;
	public const int EVOARROW					= 12;
	public const int EVOLUTIONBTNFONT01			= 13;
	public const int EVOLUTIONBTNFONT02			= 14;
	public const int EVOLUTIONGIRLSSTAWIN01		= 15;
	public const int EVOLUTIONRESULT_H			= 16;
	public const int EVOLUTIONRESULT_KA			= 17;
	public const int EVOLUTIONRESULT_M			= 18;
	public const int EVOLUTIONRESULT_S			= 19;
	public const int GIRLSPOWERUPBG				= 20;
	public const int GIRLSSTAWINFONT3			= 21;
	public const int GIRLSSTAWINFONT4			= 22;
	public const int HINT1						= 23;
	public const int HINT2						= 24;
	public const int HINT3						= 25;
	public const int HINTBASE1					= 26;
	public const int HINTBASE2					= 27;
	public const int ITEMICONFRAME				= 28;
	public const int LVEVO						= 29;
	public const int MATERIALWIN				= 30;
	public const int MATERIALWINFONT5			= 31;
	public const int MATERIALWINSLASH01			= 32;
	public const int MATERIALWINSLASH02			= 33;
	public const int MATERIALWINSLASH03			= 34;
	public const int MESSAGEWINDOWBASE1			= 35;
	public const int MESSAGEWINDOWBASE2			= 36;
	public const int MESSAGEWINDOWNAMEPLATE1	= 37;
	public const int MESSAGEWINDOWNAMEPLATE2	= 38;
	public const int NEXTBTN					= 39;
	public const int PARTICLE01					= 40;
	public const int PARTICLE02					= 41;
	public const int RANKUPBTN01				= 42;
	/// <summary>
	/// RANKUPBTN01 sorts ahead of RANKUPBTN1_1 because the character 0 comes before 1, which is why
	/// it gets the lower number 42.
	/// </summary>
	public const int RANKUPBTN1_1				= 43;
	public const int RANKUPBTN1_2				= 44;
	public const int RANKUPBTN2_1				= 45;
	public const int RANKUPBTN2_2				= 46;
	/// <summary>
	/// The font entries follow the BTN1_x and BTN2_x ones because in ASCII digits sort before
	/// letters.
	/// </summary>
	public const int RANKUPBTNFONT03			= 47;
	public const int RANKUPBTNFONT04			= 48;
	public const int RANKUPBTNFONT05			= 49;
	public const int RANKUPRESULT_EF			= 50;
	public const int RANKUPSTATUSWIN			= 51;
	public const int RARITYMAX					= 52;
	public const int ROBOSTAWIN01				= 53;
	public const int ROBOSTAWIN02				= 54;
	public const int ROBOSTAWIN03				= 55;
	public const int ROBOSTAWIN04				= 56;
	public const int ROBOSTAWIN05				= 57;
	public const int ROBOSTAWIN06				= 58;
	public const int ROBOSTAWIN07				= 59;
	public const int ROBOSTAWIN08				= 60;
	public const int ROBOSTAWIN09				= 61;
	public const int ROBOSTAWIN10				= 62;
	public const int ROBOSTAWINFONT1			= 63;
	public const int ROBOSTAWINFONT2			= 64;
	public const int ROBOSTAWINK1				= 65;
	public const int STARANK01					= 66;
	public const int STARANK02					= 67;
	public const int STARANK03					= 68;
	public const int STARANK04					= 69;
	public const int STARANK05					= 70;
	public const int STARANK06					= 71;
	public const int STARPARTICLE01				= 72;
	public const int STARPARTICLE02				= 73;
	/// <summary>
	/// WHITE is last at 74, so there are 75 entries; inserting a name anywhere but the end while
	/// keeping the sorted order shifts every later value up by one.
	/// </summary>
	public const int WHITE						= 74;
}
