/*
 * Names 19 integer constants, 0 to 18, in character-code order of their names. MBBTN_B1, MBLINE,
 * the MBWIN names and MB_STARBADGE also appear in AtlasMessageBox with other values; there MBWIN1
 * is 9, not 3, and MB_STARBADGE is 39, not 7.
 */
using UnityEngine;

public class AtlasReturnEarth
{
	public const int MBBTN_B1					= 0;
	public const int MBBTN_B2					= 1;
	public const int MBLINE						= 2;
	public const int MBWIN1						= 3;
	public const int MBWIN2						= 4;
	public const int MBWIN3						= 5;
	public const int MBWIN4						= 6;
	public const int MB_STARBADGE				= 7;
	public const int MEMBERFRAME1				= 8;
	public const int MEMBERFRAME2				= 9;
	public const int MEMBERFRAME3				= 10;
	public const int MEMBERFRAME4				= 11;
	public const int MEMBERFRAME5				= 12;
	public const int MEMBERFRAMECHECK			= 13;
	public const int RECHECK1					= 14;
	public const int RECHECK2					= 15;
	public const int RETITLE1					= 16;
	public const int RETITLE2					= 17;
	public const int REWARNING					= 18;
}
