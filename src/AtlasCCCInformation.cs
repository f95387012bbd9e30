/*
 * Gives the integers 0 through 14 names as public compile-time constants, in the ordinal sort
 * order of the names.
 */
using System;

public class AtlasCCCInformation
{
	/// <summary>
	/// DRAFTCIRCLE1 to DRAFTCIRCLE3 are 0 to 2, and MESWIN1 and MESWIN2 are 7 and 8.
	/// </summary>
	public const Int32 DRAFTCIRCLE1 = 0;
	public const Int32 DRAFTCIRCLE2 = 1;
	public const Int32 DRAFTCIRCLE3 = 2;
	public const Int32 DRAFTFRAME = 3;
	public const Int32 DRAFTFRAMEH = 4;
	public const Int32 INFOBASE = 5;
	public const Int32 INFOBLACK = 6;
	public const Int32 MESWIN1 = 7;
	public const Int32 MESWIN2 = 8;
	public const Int32 MULTIBATTLEFONT = 9;
	public const Int32 MULTIBATTLEFRAME = 10;
	public const Int32 MULTIBATTLEFRAMEH = 11;
	public const Int32 RIGHTMENUFRAME1 = 12;
	public const Int32 RIGHTMENUFRAME2 = 13;
	public const Int32 VRMISSIONFONT = 14;
}
