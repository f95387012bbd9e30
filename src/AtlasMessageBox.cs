/*
 * Names 42 integer constants, 0 to 41, numbered in the character-code order of their names, with
 * no methods or state. The MBBTN, MBLINE and MBWIN names come first and take 0 to 12. Every MB_
 * name sorts after them, from 13, because the underscore has a higher code than any letter or
 * digit.
 */
using UnityEngine;

public class AtlasMessageBox
{
	public const int MBBTN_B1					= 0;
	public const int MBBTN_B2					= 1;
	public const int MBBTN_G1					= 2;
	public const int MBBTN_G2					= 3;
	public const int MBBTN_O1					= 4;
	public const int MBBTN_O2					= 5;
	public const int MBBTN_R1					= 6;
	public const int MBBTN_R2					= 7;
	public const int MBLINE						= 8;
	public const int MBWIN1						= 9;
	public const int MBWIN2						= 10;
	public const int MBWIN3						= 11;
	public const int MBWIN4						= 12;
	public const int MB_ARMSLIMITUP				= 13;
	public const int MB_BATTLESKIP				= 14;
	public const int MB_BATTLESKIPSP			= 15;
	public const int MB_BPRECOVER				= 16;
	public const int MB_BPRECOVERFULL			= 17;
	public const int MB_DOCKOPEN				= 18;
	public const int MB_ENERGYRECOVERY			= 19;
	public const int MB_ENERGYREVIVE			= 20;
	public const int MB_FASTOBSERVE				= 21;
	public const int MB_FASTREPAIR				= 22;
	public const int MB_GACHATICKET				= 23;
	/// <summary>
	/// MB_GACHATICKET10 is 24 and MB_GACHATICKETSTAR4 is 25. The three MB_GACHATICKET_ names then
	/// follow at 26 to 28, because the underscore sorts after both 1 and S.
	/// </summary>
	public const int MB_GACHATICKET10			= 24;
	public const int MB_GACHATICKETSTAR4		= 25;
	public const int MB_GACHATICKET_E001		= 26;
	public const int MB_GACHATICKET_E002		= 27;
	public const int MB_GACHATICKET_S001		= 28;
	public const int MB_GGLIMITUP				= 29;
	public const int MB_GIRLSLIMITUP			= 30;
	public const int MB_GRAVITON				= 31;
	public const int MB_MATERIALLIMITUP			= 32;
	public const int MB_NANOMACHINE				= 33;
	public const int MB_PHOTON					= 34;
	public const int MB_RAREMETAL				= 35;
	public const int MB_RESOURCEPACK			= 36;
	public const int MB_ROOMOPEN				= 37;
	public const int MB_SPACEEXTENSION			= 38;
	public const int MB_STARBADGE				= 39;
	public const int MB_TEAMLIMITUP				= 40;
	public const int MB_VRBADGE					= 41;
}
