/*
 * Numbers eighty-four names from GG at 0 to MERGESELECTBTN2 at 83, in source order. Many names
 * also appear in AeRoboMergeTOP and AeRoboMergePowerUpStatus with other values, so a value only
 * means something against the class it was taken from. For example, SKILLGAUGE3 is 6 here and 60
 * in AeRoboMergePowerUpStatus.
 */
using UnityEngine;

public class AeRoboMergeSelect {
    public const	int	GG					= 0;
    public const	int	TAPAREA				= 1;
    public const	int	SOZAISTAUP			= 2;
    public const	int	SELECTFRAME03		= 3;
    public const	int	SELECTFRAME02		= 4;
    public const	int	SELECTFRAME01		= 5;
    /// <summary>
    /// Each of the three skills takes eight values in the same order: gauge, four numbered parts
    /// counting down, gauge font, SKILLOPEN and SKILL. They start at 6, 14 and 22, so skill k
    /// starts at 6 + 8 × (3 − k), and SKILL1 is 22 + 7 = 29.
    /// </summary>
    public const	int	SKILLGAUGE3			= 6;
    public const	int	SKILLGAUGE3_4		= 7;
    public const	int	SKILLGAUGE3_3		= 8;
    public const	int	SKILLGAUGE3_2		= 9;
    public const	int	SKILLGAUGE3_1		= 10;
    public const	int	SKILLGAUGEFONT3		= 11;
    public const	int	SKILLOPEN3			= 12;
    public const	int	SKILL3				= 13;
    public const	int	SKILLGAUGE2			= 14;
    public const	int	SKILLGAUGE2_4		= 15;
    public const	int	SKILLGAUGE2_3		= 16;
    public const	int	SKILLGAUGE2_2		= 17;
    public const	int	SKILLGAUGE2_1		= 18;
    public const	int	SKILLGAUGEFONT2		= 19;
    public const	int	SKILLOPEN2			= 20;
    public const	int	SKILL2				= 21;
    public const	int	SKILLGAUGE1			= 22;
    public const	int	SKILLGAUGE1_4		= 23;
    public const	int	SKILLGAUGE1_3		= 24;
    public const	int	SKILLGAUGE1_2		= 25;
    public const	int	SKILLGAUGE1_1		= 26;
    public const	int	SKILLGAUGEFONT1		= 27;
    public const	int	SKILLOPEN1			= 28;
    public const	int	SKILL1				= 29;
    public const	int	SKILLFONT			= 30;
    /// <summary>
    /// The PLUS names at 31 to 35 and the plain names at 36 to 40 both list FUEL, THRUSTER, ARMOR,
    /// HP and EXP in that order. Each plain value is therefore its PLUS value plus 5: FUELPLUS is
    /// 31 and FUEL is 36.
    /// </summary>
    public const	int	FUELPLUS			= 31;
    public const	int	THRUSTERPLUS		= 32;
    public const	int	ARMORPLUS			= 33;
    public const	int	HPPLUS				= 34;
    public const	int	EXPPLUS				= 35;
    public const	int	FUEL				= 36;
    public const	int	THRUSTER			= 37;
    public const	int	ARMOR				= 38;
    public const	int	HP					= 39;
    public const	int	EXP					= 40;
    public const	int	STATUSFONT2			= 41;
    public const	int	STATUSFONT1			= 42;
    public const	int	LVMAXALERT			= 43;
    public const	int	LVPLUS				= 44;
    public const	int	LV					= 45;
    public const	int	LVFONT				= 46;
    public const	int	AUTOSELECTBTNSOZAI	= 47;
    public const	int	MERGESELECTBTNSOZAI	= 48;
    public const	int	MERGEBTN3			= 49;
    public const	int	MERGEBTN2			= 50;
    public const	int	MERGEBTN1			= 51;
    public const	int	MERGEBTNFONT		= 52;
    public const	int	MERGEBTN			= 53;
    public const	int	BASESELECTBTN		= 54;
    /// <summary>
    /// NAMEWIN counts down, from NAMEWIN5 at 55 to NAMEWIN1 at 59.
    /// </summary>
    public const	int	NAMEWIN5			= 55;
    public const	int	NAMEWIN4			= 56;
    public const	int	NAMEWIN3			= 57;
    public const	int	NAMEWIN2 			= 58;
    public const	int	NAMEWIN1			= 59;
    public const	int	GGNAME				= 60;
    public const	int	SOZAIONLYGGNAME		= 61;
    public const	int	ONLYGGNAME			= 62;
    public const	int	GGNUMBER			= 63;
    public const	int	SELECTFRAME3		= 64;
    public const	int	SELECTFRAME2		= 65;
    public const	int	SELECTFRAME1		= 66;
    public const	int	SELECTNUM			= 67;
    /// <summary>
    /// GGLIST counts down from GGLIST8 at 68 to GGLIST1 at 75, so GGLISTn is 76 − n.
    /// </summary>
    public const	int	GGLIST8				= 68;
    public const	int	GGLIST7				= 69;
    public const	int	GGLIST6				= 70;
    public const	int	GGLIST5				= 71;
    public const	int	GGLIST4				= 72;
    public const	int	GGLIST3				= 73;
    public const	int	GGLIST2				= 74;
    public const	int	GGLIST1				= 75;
    /// <summary>
    /// HINT4 at 79 comes after HINT1 rather than before HINT3, so HINT values do not follow the
    /// numbers in their names.
    /// </summary>
    public const	int	HINT3				= 76;
    public const	int	HINT2				= 77;
    public const	int	HINT1				= 78;
    public const	int	HINT4				= 79;
    public const	int	HINTFONT			= 80;
    public const	int	AUTOSELECTBTN		= 81;
    public const	int	MERGESELECTBTN		= 82;
    public const	int	MERGESELECTBTN2		= 83;
}
