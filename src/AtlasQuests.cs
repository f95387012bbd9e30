/*
 * Names 81 integer constants, 0 to 80, numbered in the character-code order of their names, with
 * no methods or state.
 */
using UnityEngine;

public class AtlasQuests
{
	/// <summary>
	/// Each BASICREWARDn is followed directly by its BIG form. So BASICREWARDn is 2 × (n − 1) and
	/// BASICREWARDnBIG is one higher; for n = 3 that gives 4 and 5.
	/// </summary>
	public const int BASICREWARD1				= 0;
	public const int BASICREWARD1BIG			= 1;
	public const int BASICREWARD2				= 2;
	public const int BASICREWARD2BIG			= 3;
	public const int BASICREWARD3				= 4;
	public const int BASICREWARD3BIG			= 5;
	public const int BASICREWARD4				= 6;
	public const int BASICREWARD4BIG			= 7;
	public const int BLACK						= 8;
	public const int FILTERBTNBASE1				= 9;
	public const int FILTERBTNBASE2				= 10;
	/// <summary>
	/// FILTERBTNFONT1 to FILTERBTNFONT7 are 11 to 17, so FILTERBTNFONT1 + (n − 1) gives
	/// FILTERBTNFONTn.
	/// </summary>
	public const int FILTERBTNFONT1				= 11;
	public const int FILTERBTNFONT2				= 12;
	public const int FILTERBTNFONT3				= 13;
	public const int FILTERBTNFONT4				= 14;
	public const int FILTERBTNFONT5				= 15;
	public const int FILTERBTNFONT6				= 16;
	public const int FILTERBTNFONT7				= 17;
	public const int ITEMICONFRAME				= 18;
	public const int LISTNEWMARK1				= 19;
	public const int QUESTSBASE1				= 20;
	public const int QUESTSBASE2				= 21;
	public const int QUESTSBASE3				= 22;
	public const int QUESTSBTN1_1				= 23;
	public const int QUESTSBTN1_2				= 24;
	public const int QUESTSBTN2_1				= 25;
	public const int QUESTSBTN2_2				= 26;
	public const int QUESTSCELL1				= 27;
	public const int QUESTSCELL2				= 28;
	public const int QUESTSCELL3				= 29;
	public const int QUESTSCLEARICON			= 30;
	public const int QUESTSFONTUPDATE			= 31;
	public const int QUESTSICON					= 32;
	public const int QUESTSINFOBTN1				= 33;
	public const int QUESTSINFOBTN2				= 34;
	public const int QUESTSNEWMARK				= 35;
	/// <summary>
	/// QUESTSNUM0 to QUESTSNUM9 are 36 to 45, so QUESTSNUM0 + d selects digit d. QUESTSNUMSLASH
	/// follows at 46, so d = 10 would give the slash.
	/// </summary>
	public const int QUESTSNUM0					= 36;
	public const int QUESTSNUM1					= 37;
	public const int QUESTSNUM2					= 38;
	public const int QUESTSNUM3					= 39;
	public const int QUESTSNUM4					= 40;
	public const int QUESTSNUM5					= 41;
	public const int QUESTSNUM6					= 42;
	public const int QUESTSNUM7					= 43;
	public const int QUESTSNUM8					= 44;
	public const int QUESTSNUM9					= 45;
	public const int QUESTSNUMSLASH				= 46;
	public const int QUESTSOKFONT				= 47;
	public const int QUESTSPROGRESSBAR			= 48;
	public const int QUESTSPROGRESSFONT			= 49;
	public const int QUESTSPROGRESSFRAME1		= 50;
	public const int QUESTSPROGRESSFRAME2		= 51;
	public const int QUESTSTOGGLEMARK			= 52;
	/// <summary>
	/// QUESTSTYPE1 to QUESTSTYPE6 are 53 to 58, so QUESTSTYPE1 + (n − 1) gives QUESTSTYPEn for n
	/// from 1 to 6.
	/// </summary>
	public const int QUESTSTYPE1				= 53;
	public const int QUESTSTYPE2				= 54;
	public const int QUESTSTYPE3				= 55;
	public const int QUESTSTYPE4				= 56;
	public const int QUESTSTYPE5				= 57;
	public const int QUESTSTYPE6				= 58;
	public const int QUESTSWINBASE1				= 59;
	public const int QUESTSWINBASE2				= 60;
	public const int QUESTSWINBASE3				= 61;
	public const int QUESTSYNFONT1				= 62;
	public const int QUESTSYNFONT2				= 63;
	public const int QUESTSYNFONT3				= 64;
	public const int REWARDBELT1				= 65;
	public const int REWARDBELT2				= 66;
	public const int REWARDFONTBASIC			= 67;
	public const int REWARDFONTSPECIAL			= 68;
	/// <summary>
	/// SORTBTNFONT1 to SORTBTNFONT7 are 69 to 75, which matches the seven FILTERBTNFONT names at 11
	/// to 17 with an offset of 58.
	/// </summary>
	public const int SORTBTNFONT1				= 69;
	public const int SORTBTNFONT2				= 70;
	public const int SORTBTNFONT3				= 71;
	public const int SORTBTNFONT4				= 72;
	public const int SORTBTNFONT5				= 73;
	public const int SORTBTNFONT6				= 74;
	public const int SORTBTNFONT7				= 75;
	public const int SORTTOGGLEBTN1				= 76;
	public const int SORTTOGGLEBTN2				= 77;
	public const int SORTTOGGLEBTN3				= 78;
	public const int TOGGLEBTNFONT1				= 79;
	public const int TOGGLEBTNFONT2				= 80;
}
