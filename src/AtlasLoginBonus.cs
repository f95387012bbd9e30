/*
 * Names 120 integer constants, 0 through 119, with no methods or state. Each value is the position
 * of its name when all names are sorted by character code, so digits compare one at a time and an
 * underscore sorts after letters and digits. Because the numbering comes from that sort, inserting
 * or removing a name shifts the value of every name after it.
 */
using UnityEngine;

public class AtlasLoginBonus
{
	public const int BASE						= 0;
	public const int BLACKBACK					= 1;
	public const int BONUSGETFONT				= 2;
	public const int BONUSWIN1					= 3;
	public const int BONUSWIN2					= 4;
	public const int BONUSWIN3					= 5;
	public const int BONUSWIN4					= 6;
	public const int BTSTAEF2					= 7;
	public const int CHECKCIRCLE1				= 8;
	public const int CHECKCIRCLE2				= 9;
	public const int CHECKMARK					= 10;
	public const int CIRCLE1					= 11;
	public const int CIRCLE2					= 12;
	public const int CIRCLE3					= 13;
	public const int CIRCLELINE					= 14;
	public const int CIRCLEWHITE				= 15;
	public const int COMMONREWARDCELL_1			= 16;
	public const int COMMONREWARDCELL_2			= 17;
	public const int DECOPARTS					= 18;
	public const int EFCOMMON					= 19;
	public const int EFPOINT1					= 20;
	public const int EFPOINT2					= 21;
	public const int EFPOINT3					= 22;
	public const int EF_BRACKETS1				= 23;
	public const int EF_BRACKETS2				= 24;
	public const int GETCIRCLE1					= 25;
	public const int GETCIRCLE2					= 26;
	public const int GETCIRCLE3					= 27;
	public const int GETCIRCLE4					= 28;
	/// <summary>
	/// LOGINPOINTNUM0 to LOGINPOINTNUM9 run without gaps from 35 to 44, so LOGINPOINTNUM0 + d gives
	/// the constant for digit d; for d = 7 that is 42, which is LOGINPOINTNUM7. An offset outside 0
	/// to 9 lands on a neighbouring name instead, such as LOGINPOINTFONT2 at 34 or LOGINTITLEFONT2
	/// at 45.
	/// </summary>
	public const int GETFONT					= 29;
	public const int HINT1						= 30;
	public const int HINT2						= 31;
	public const int HINT3						= 32;
	public const int LOGINPOINTFONT1			= 33;
	public const int LOGINPOINTFONT2			= 34;
	public const int LOGINPOINTNUM0				= 35;
	public const int LOGINPOINTNUM1				= 36;
	public const int LOGINPOINTNUM2				= 37;
	public const int LOGINPOINTNUM3				= 38;
	public const int LOGINPOINTNUM4				= 39;
	public const int LOGINPOINTNUM5				= 40;
	public const int LOGINPOINTNUM6				= 41;
	public const int LOGINPOINTNUM7				= 42;
	public const int LOGINPOINTNUM8				= 43;
	public const int LOGINPOINTNUM9				= 44;
	public const int LOGINTITLEFONT2			= 45;
	public const int LOGINTITLELINE1			= 46;
	public const int LOGINTITLELINE2			= 47;
	public const int LOGINTITLELINE3			= 48;
	public const int LOGINTITLELINE4			= 49;
	public const int LOGINTITLELINE5			= 50;
	public const int OKBTN_B1					= 51;
	public const int OKBTN_B2					= 52;
	public const int POINTREWARDCELL1_1			= 53;
	/// <summary>
	/// The REWARDCELLNUM names sort as text, not as numbers. REWARDCELLNUM1 is 60, REWARDCELLNUM10
	/// to REWARDCELLNUM19 are 61 to 70, and REWARDCELLNUM2 is only 71. So REWARDCELLNUM1 + (n − 1)
	/// does not give REWARDCELLNUMn, and each of the 25 has to be chosen by name.
	/// </summary>
	public const int POINTREWARDCELL1_2			= 54;
	public const int POINTREWARDCELL2_1			= 55;
	public const int POINTREWARDCELL2_2			= 56;
	public const int POINTREWARDCELL3_1			= 57;
	public const int POINTREWARDCELL3_2			= 58;
	public const int POINTREWARDMARK			= 59;
	public const int REWARDCELLNUM1				= 60;
	public const int REWARDCELLNUM10			= 61;
	public const int REWARDCELLNUM11			= 62;
	public const int REWARDCELLNUM12			= 63;
	public const int REWARDCELLNUM13			= 64;
	public const int REWARDCELLNUM14			= 65;
	public const int REWARDCELLNUM15			= 66;
	public const int REWARDCELLNUM16			= 67;
	public const int REWARDCELLNUM17			= 68;
	public const int REWARDCELLNUM18			= 69;
	public const int REWARDCELLNUM19			= 70;
	public const int REWARDCELLNUM2				= 71;
	public const int REWARDCELLNUM20			= 72;
	public const int REWARDCELLNUM21			= 73;
	public const int REWARDCELLNUM22			= 74;
	public const int REWARDCELLNUM23			= 75;
	public const int REWARDCELLNUM24			= 76;
	public const int REWARDCELLNUM25			= 77;
	public const int REWARDCELLNUM3				= 78;
	/// <summary>
	/// The G series repeats the same text order one block later, so each G value is its plain
	/// REWARDCELLNUM counterpart plus 25; for example REWARDCELLNUMG1 is 60 + 25 = 85,
	/// REWARDCELLNUMG2 is 71 + 25 = 96 and REWARDCELLNUMG9 is 84 + 25 = 109.
	/// </summary>
	public const int REWARDCELLNUM4				= 79;
	public const int REWARDCELLNUM5				= 80;
	public const int REWARDCELLNUM6				= 81;
	public const int REWARDCELLNUM7				= 82;
	public const int REWARDCELLNUM8				= 83;
	public const int REWARDCELLNUM9				= 84;
	public const int REWARDCELLNUMG1			= 85;
	public const int REWARDCELLNUMG10			= 86;
	public const int REWARDCELLNUMG11			= 87;
	public const int REWARDCELLNUMG12			= 88;
	public const int REWARDCELLNUMG13			= 89;
	public const int REWARDCELLNUMG14			= 90;
	public const int REWARDCELLNUMG15			= 91;
	public const int REWARDCELLNUMG16			= 92;
	public const int REWARDCELLNUMG17			= 93;
	public const int REWARDCELLNUMG18			= 94;
	public const int REWARDCELLNUMG19			= 95;
	public const int REWARDCELLNUMG2			= 96;
	public const int REWARDCELLNUMG20			= 97;
	public const int REWARDCELLNUMG21			= 98;
	public const int REWARDCELLNUMG22			= 99;
	public const int REWARDCELLNUMG23			= 100;
	public const int REWARDCELLNUMG24			= 101;
	public const int REWARDCELLNUMG25			= 102;
	public const int REWARDCELLNUMG3			= 103;
	/// <summary>
	/// REWARDNUM0 to REWARDNUM9 are contiguous from 110 to 119, so REWARDNUM0 + d selects digit d;
	/// 119 is the highest value in the class.
	/// </summary>
	public const int REWARDCELLNUMG4			= 104;
	public const int REWARDCELLNUMG5			= 105;
	public const int REWARDCELLNUMG6			= 106;
	public const int REWARDCELLNUMG7			= 107;
	public const int REWARDCELLNUMG8			= 108;
	public const int REWARDCELLNUMG9			= 109;
	public const int REWARDNUM0					= 110;
	public const int REWARDNUM1					= 111;
	public const int REWARDNUM2					= 112;
	public const int REWARDNUM3					= 113;
	public const int REWARDNUM4					= 114;
	public const int REWARDNUM5					= 115;
	public const int REWARDNUM6					= 116;
	public const int REWARDNUM7					= 117;
	public const int REWARDNUM8					= 118;
	public const int REWARDNUM9					= 119;
}
