/*
 * Seventeen integer constants, 0 through 16, each tagged by the name in its trailing comment; the
 * class has no state or methods.
 */
using UnityEngine;

public class AeEvGirlsSelectBG
{
	/// <summary>
	/// The entries form four blocks of four consecutive values, B1 at 0 to 3, B2 at 4 to 7, T2 at 8
	/// to 11 and T1 at 12 to 15, each block ordered R1, R2, L2, L1.
	/// </summary>
	public const int GIRLSSELECTBGB1R1 = 0; // GirlsSelectBGB1R1
	public const int GIRLSSELECTBGB1R2 = 1; // GirlsSelectBGB1R2
	public const int GIRLSSELECTBGB1L2 = 2; // GirlsSelectBGB1L2
	public const int GIRLSSELECTBGB1L1 = 3; // GirlsSelectBGB1L1
	public const int GIRLSSELECTBGB2R1 = 4; // GirlsSelectBGB2R1
	public const int GIRLSSELECTBGB2R2 = 5; // GirlsSelectBGB2R2
	public const int GIRLSSELECTBGB2L2 = 6; // GirlsSelectBGB2L2
	public const int GIRLSSELECTBGB2L1 = 7; // GirlsSelectBGB2L1
	public const int GIRLSSELECTBGT2R1 = 8; // GirlsSelectBGT2R1
	public const int GIRLSSELECTBGT2R2 = 9; // GirlsSelectBGT2R2
	public const int GIRLSSELECTBGT2L2 = 10; // GirlsSelectBGT2L2
	public const int GIRLSSELECTBGT2L1 = 11; // GirlsSelectBGT2L1
	public const int GIRLSSELECTBGT1R1 = 12; // GirlsSelectBGT1R1
	public const int GIRLSSELECTBGT1R2 = 13; // GirlsSelectBGT1R2
	public const int GIRLSSELECTBGT1L2 = 14; // GirlsSelectBGT1L2
	public const int GIRLSSELECTBGT1L1 = 15; // GirlsSelectBGT1L1
	/// <summary>
	/// This one stands alone after the four blocks, at 16.
	/// </summary>
	public const int GIRLSSELECTBG03 = 16; // GirlsSelectBG03
}
