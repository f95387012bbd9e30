/*
 * Declares two sets of names in one class: IN and LOOP at 0 and 1, and one hundred and five names
 * from GG at 0 to ROBOTTYPE at 104. The sets overlap at 0 and 1, so IN equals GG and LOOP equals
 * STARESULTBACK17, and only the place a value is used decides which set it belongs to. The long
 * list runs through STARESULTBACK entries, blocks for FUEL, THRUSTER, ARMOR and HP, level and
 * skill entries, and then the name, number, button, RANK and ROBOTTYPE entries.
 */
using UnityEngine;

public class AeRoboMergePowerUpStatus {
    public const	int		IN		= 0;
    public const	int		LOOP	= 1;

    public const	int		GG					= 0;
    /// <summary>
    /// STARESULTBACK names count down, STARESULTBACK17 at 1 to STARESULTBACK1 at 17, so
    /// STARESULTBACKn is 18 − n.
    /// </summary>
    public const	int		STARESULTBACK17		= 1;
    public const	int		STARESULTBACK16		= 2;
    public const	int		STARESULTBACK15		= 3;
    public const	int		STARESULTBACK14		= 4;
    public const	int		STARESULTBACK13		= 5;
    public const	int		STARESULTBACK12		= 6;
    public const	int		STARESULTBACK11		= 7;
    public const	int		STARESULTBACK10		= 8;
    public const	int		STARESULTBACK9		= 9;
    public const	int		STARESULTBACK8		= 10;
    public const	int		STARESULTBACK7		= 11;
    public const	int		STARESULTBACK6		= 12;
    public const	int		STARESULTBACK5		= 13;
    public const	int		STARESULTBACK4		= 14;
    public const	int		STARESULTBACK3		= 15;
    public const	int		STARESULTBACK2		= 16;
    public const	int		STARESULTBACK1		= 17;
    /// <summary>
    /// FUEL, THRUSTER and ARMOR each have eight names in the same order: BALLOON, PLUS, NEXT,
    /// plain, RANK, PARALINE2, PARALINE1, ARROW. They start at 18, 26 and 34, so matching names
    /// differ by 8: FUELNEXT is 20, THRUSTERNEXT 28 and ARMORNEXT 36.
    /// </summary>
    public const	int		FUELBALLOON			= 18;
    public const	int		FUELPLUS			= 19;
    public const	int		FUELNEXT			= 20;
    public const	int		FUEL				= 21;
    public const	int		FUELRANK			= 22;
    public const	int		FUELPARALINE2		= 23;
    public const	int		FUELPARALINE1		= 24;
    public const	int		FUELARROW			= 25;
    public const	int		THRUSTERBALLOON		= 26;
    public const	int		THRUSTERPLUS		= 27;
    public const	int		THRUSTERNEXT		= 28;
    public const	int		THRUSTER			= 29;
    public const	int		THRUSTERRANK		= 30;
    public const	int		THRUSTERPARALINE2	= 31;
    public const	int		THRUSTERPARALINE1	= 32;
    public const	int		THRUSTERARROW		= 33;
    public const	int		ARMORBALLOON		= 34;
    public const	int		ARMORPLUS			= 35;
    public const	int		ARMORNEXT			= 36;
    public const	int		ARMOR				= 37;
    public const	int		ARMORRANK			= 38;
    public const	int		ARMORPARALINE2		= 39;
    public const	int		ARMORPARALINE1		= 40;
    public const	int		ARMORARROW			= 41;
    /// <summary>
    /// The HP block breaks that pattern. It has seven names, no RANK, and ARROW second, so adding 8
    /// to an ARMOR value does not give the HP value. HPARROW is 43, while ARMORARROW plus 8 is 49,
    /// which is STATUSFONT.
    /// </summary>
    public const	int		HPBALLOON			= 42;
    public const	int		HPARROW				= 43;
    public const	int		HPPLUS				= 44;
    public const	int		HPNEXT				= 45;
    public const	int		HP					= 46;
    public const	int		HPPARALINE2			= 47;
    public const	int		HPPARALINE1			= 48;
	public const	int		STATUSFONT			= 49;
    public const	int		NEXTFONT			= 50;
    public const	int		NEXTEXPFRAME		= 51;
    public const	int		NEXTEXPBAR			= 52;
    public const	int		EXP					= 53;
    public const	int		LVPLUS				= 54;
    public const	int		LVNEXT				= 55;
    public const	int		LV					= 56;
    public const	int		LVBALLOON			= 57;
    public const	int		LVARROW				= 58;
    public const	int		LVFONT				= 59;
    /// <summary>
    /// Each skill gauge is a plain name followed by four numbered parts counting down: SKILLGAUGE3
    /// is 60, then SKILLGAUGE3_4 to SKILLGAUGE3_1 are 61 to 64. Gauge 2 starts at 65 and gauge 1 at
    /// 70.
    /// </summary>
    public const	int		SKILLGAUGE3			= 60;
    public const	int		SKILLGAUGE3_4		= 61;
    public const	int		SKILLGAUGE3_3		= 62;
    public const	int		SKILLGAUGE3_2		= 63;
    public const	int		SKILLGAUGE3_1		= 64;
    public const	int		SKILLGAUGE2			= 65;
    public const	int		SKILLGAUGE2_4		= 66;
    public const	int		SKILLGAUGE2_3		= 67;
    public const	int		SKILLGAUGE2_2		= 68;
    public const	int		SKILLGAUGE2_1		= 69;
    public const	int		SKILLGAUGE1			= 70;
    public const	int		SKILLGAUGE1_4		= 71;
    public const	int		SKILLGAUGE1_3		= 72;
    public const	int		SKILLGAUGE1_2		= 73;
    public const	int		SKILLGAUGE1_1		= 74;
    /// <summary>
    /// From SKILLGAUGEFONT to RELEASESKILL, each name comes as a 3, 2, 1 triple in that order. The
    /// triples take three values each from 75, so RELEASESKILL1 ends the run at 89.
    /// </summary>
    public const	int		SKILLGAUGEFONT3		= 75;
    public const	int		SKILLGAUGEFONT2		= 76;
    public const	int		SKILLGAUGEFONT1		= 77;
    public const	int		NEWSKILL3			= 78;
    public const	int		NEWSKILL2			= 79;
    public const	int		NEWSKILL1			= 80;
    public const	int		SKILL3				= 81;
    public const	int		SKILL2				= 82;
    public const	int		SKILL1				= 83;
    public const	int		SKILLOPEN3			= 84;
    public const	int		SKILLOPEN2			= 85;
    public const	int		SKILLOPEN1			= 86;
    public const	int		RELEASESKILL3		= 87;
    public const	int		RELEASESKILL2		= 88;
    public const	int		RELEASESKILL1		= 89;
    public const	int		SKILLFONT			= 90;
    public const	int		GGNAME				= 91;
    public const	int		SOZAIONLYGGNAME		= 92;
    public const	int		ONLYGGNAME			= 93;
    public const	int		GGNUMBER			= 94;
    public const	int		NEXTBTN				= 95;
    /// <summary>
    /// RANK names rise, RANK1 at 96 to RANK8 at 103, so RANKn is 95 + n, unlike the descending
    /// groups above.
    /// </summary>
    public const	int		RANK1				= 96;
    public const	int		RANK2				= 97;
    public const	int		RANK3				= 98;
    public const	int		RANK4				= 99;
    public const	int		RANK5				= 100;
    public const	int		RANK6				= 101;
    public const	int		RANK7				= 102;
    public const	int		RANK8				= 103;
    public const	int		ROBOTTYPE			= 104;
}
