/*
 * Names 96 integer constants, 0 to 95, numbered in the character-code order of their names, with
 * no methods or state. Several groups run without gaps, so a base name plus an offset reaches the
 * rest of its group, but only inside the ranges noted below. Past the end of a group, the sum
 * lands on an unrelated name.
 */
using UnityEngine;

public class AtlasObservation
{
	public const int BASE2						= 0;
	public const int BUTTONEF					= 1;
	public const int CIRCLEWHITE				= 2;
	public const int DOCKFONT					= 3;
	public const int DOCKMAIN1					= 4;
	public const int DOCKMAIN2					= 5;
	public const int DOCKMAIN3					= 6;
	public const int DOCKMAIN4					= 7;
	public const int DOCKMAIN5					= 8;
	/// <summary>
	/// DOCKNUM01 to DOCKNUM04 are 9 to 12, so DOCKNUM01 + (n − 1) selects number n for n from 1 to
	/// 4; n = 5 would give 13, which is DOCKWIN01.
	/// </summary>
	public const int DOCKNUM01					= 9;
	public const int DOCKNUM02					= 10;
	public const int DOCKNUM03					= 11;
	public const int DOCKNUM04					= 12;
	public const int DOCKWIN01					= 13;
	public const int DOCKWIN02					= 14;
	public const int DOCKWIN03					= 15;
	public const int DOCKWIN04					= 16;
	public const int DOCKWIN05					= 17;
	public const int DOCKWIN06					= 18;
	public const int DRAFT2						= 19;
	public const int DRAFT3						= 20;
	public const int DRAFT4						= 21;
	public const int EMPTYBG					= 22;
	public const int EMPTYBTN					= 23;
	public const int EMPTYBTNEF					= 24;
	public const int EMPTY_ARROW				= 25;
	public const int ENDEF						= 26;
	public const int ENDFONT					= 27;
	public const int HURRYUPBTN					= 28;
	public const int HURRYUPBTNFONT				= 29;
	public const int LOCKFONT					= 30;
	public const int LOCKICON					= 31;
	public const int LOCKWIN01					= 32;
	public const int LOCKWIN02					= 33;
	public const int LOCKWIN03					= 34;
	public const int LOCKWIN04					= 35;
	/// <summary>
	/// OBSERVATION0 to OBSERVATION9 are 36 to 45, so OBSERVATION0 + d selects digit d; for d = 3
	/// that is 39. The next value, 46, is OBSERVATIONBASE1.
	/// </summary>
	public const int OBSERVATION0				= 36;
	public const int OBSERVATION1				= 37;
	public const int OBSERVATION2				= 38;
	public const int OBSERVATION3				= 39;
	public const int OBSERVATION4				= 40;
	public const int OBSERVATION5				= 41;
	public const int OBSERVATION6				= 42;
	public const int OBSERVATION7				= 43;
	public const int OBSERVATION8				= 44;
	public const int OBSERVATION9				= 45;
	public const int OBSERVATIONBASE1			= 46;
	public const int OBSERVATIONBASE2			= 47;
	public const int OBSERVATIONBASE3			= 48;
	public const int OBSERVATIONBASE4			= 49;
	public const int OBSERVATIONBASE5			= 50;
	public const int OBSERVATIONBASE6			= 51;
	public const int OBSERVATIONCENTER			= 52;
	public const int OBSERVATIONFONT			= 53;
	public const int OBSERVATIONFRAME			= 54;
	/// <summary>
	/// The single-letter suffixes are not contiguous. OBSERVATIONH is 55, and the two
	/// OBSERVATIONLINE names sit at 56 and 57, ahead of OBSERVATIONM at 58, because LINE sorts
	/// between H and M.
	/// </summary>
	public const int OBSERVATIONH				= 55;
	public const int OBSERVATIONLINE1			= 56;
	public const int OBSERVATIONLINE2			= 57;
	public const int OBSERVATIONM				= 58;
	public const int OBSERVATIONRA				= 59;
	public const int OBSERVATIONS				= 60;
	public const int OPENTEXT					= 61;
	/// <summary>
	/// The RESOURCEBTN names form four groups of three starting at 62, so RESOURCEBTNg_k is 62 + 3
	/// × (g − 1) + (k − 1); for group 3, item 2 that is 62 + 6 + 1 = 69.
	/// </summary>
	public const int RESOURCEBTN1_1				= 62;
	public const int RESOURCEBTN1_2				= 63;
	public const int RESOURCEBTN1_3				= 64;
	public const int RESOURCEBTN2_1				= 65;
	public const int RESOURCEBTN2_2				= 66;
	public const int RESOURCEBTN2_3				= 67;
	public const int RESOURCEBTN3_1				= 68;
	public const int RESOURCEBTN3_2				= 69;
	public const int RESOURCEBTN3_3				= 70;
	public const int RESOURCEBTN4_1				= 71;
	public const int RESOURCEBTN4_2				= 72;
	public const int RESOURCEBTN4_3				= 73;
	public const int ROCK01						= 74;
	public const int ROCK02						= 75;
	public const int ROCK03						= 76;
	public const int STARTBTN1					= 77;
	public const int STARTBTN2					= 78;
	public const int STARTBTN3					= 79;
	public const int STARTBTN4					= 80;
	public const int STARTBTN5					= 81;
	public const int STARTBTN6					= 82;
	public const int STARTBTNFONT				= 83;
	public const int TIMECOLON					= 84;
	/// <summary>
	/// TIMENUM00 to TIMENUM09 are 85 to 94, so TIMENUM00 + d selects digit d, and TIMECOLON sits
	/// just before them at 84.
	/// </summary>
	public const int TIMENUM00					= 85;
	public const int TIMENUM01					= 86;
	public const int TIMENUM02					= 87;
	public const int TIMENUM03					= 88;
	public const int TIMENUM04					= 89;
	public const int TIMENUM05					= 90;
	public const int TIMENUM06					= 91;
	public const int TIMENUM07					= 92;
	public const int TIMENUM08					= 93;
	public const int TIMENUM09					= 94;
	public const int WHITE						= 95;
}
