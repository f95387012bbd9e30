/*
 * Names 31 integer indices, 0 through 30. Paired pieces list the 2 before the 1, so ARMSNAME2 is 3
 * and ARMSNAME1 is 4. The level digit runs also count down: GGLVn is 27 - n and GIRLSLVn is 31 -
 * n, so GIRLSLV1 is 30, the last value.
 */
using UnityEngine;

public class AeSortieBattlePartner
{
	public const int PARTNERFRAME1 = 0;
	public const int GGTEAM = 1;
	public const int GIRLSTEAM = 2;
	public const int ARMSNAME2 = 3;
	public const int ARMSNAME1 = 4;
	public const int RANGEICON2 = 5;
	public const int RANGEICON1 = 6;
	public const int ATTRIBUTEICON2 = 7;
	public const int ATTRIBUTEICON1 = 8;
	public const int GGHPCELL = 9;
	public const int GGLVCELL = 10;
	public const int GGFRAMECOVER = 11;
	public const int GIRLSLVCELL = 12;
	public const int GIRLSFRAMECOVER = 13;
	public const int PARTNERG_TAG = 14;
	public const int PARTNERF_TAG = 15;
	public const int GETCP1 = 16;
	public const int GETCP5 = 17;
	public const int PARTNERNAME1 = 18;
	public const int PARTNERNAME2 = 19;
	public const int PARTNERLVTEXT = 20;
	public const int LASTLOGINTIME = 21;
	public const int GGHP = 22;
	public const int GGLV4 = 23;
	public const int GGLV3 = 24;
	public const int GGLV2 = 25;
	public const int GGLV1 = 26;
	public const int GIRLSLV4 = 27;
	public const int GIRLSLV3 = 28;
	public const int GIRLSLV2 = 29;
	public const int GIRLSLV1 = 30;
}
