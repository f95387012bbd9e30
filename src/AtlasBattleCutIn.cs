/*
 * Gives the integers 0 through 17 names as public compile-time constants, in the ordinal sort
 * order of the names.
 */
using System;

public class AtlasBattleCutIn
{
	public const Int32 BLACK = 0;
	public const Int32 BTLSTBASE1 = 1;
	public const Int32 BTSTAEF2 = 2;
	public const Int32 CUTINBG1 = 3;
	public const Int32 CUTINBG2 = 4;
	/// <summary>
	/// LINKCUTINFONT2 to LINKCUTINFONT6 are 5 to 9, so the constant for suffix n is n + 3.
	/// </summary>
	public const Int32 LINKCUTINFONT2 = 5;
	public const Int32 LINKCUTINFONT3 = 6;
	public const Int32 LINKCUTINFONT4 = 7;
	public const Int32 LINKCUTINFONT5 = 8;
	public const Int32 LINKCUTINFONT6 = 9;
	public const Int32 LINKCUTINFONTLINK = 10;
	public const Int32 LINKCUTINPARTS1 = 11;
	public const Int32 LINKCUTINPARTS2 = 12;
	public const Int32 LINKCUTINPARTS3 = 13;
	public const Int32 RELIEFFONT1 = 14;
	public const Int32 RELIEFFONT2 = 15;
	public const Int32 RELIEFLINE = 16;
	public const Int32 WHITEBACK = 17;
}
