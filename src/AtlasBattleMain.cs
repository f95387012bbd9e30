/*
 * Gives the integers 0 through 103 names as public compile-time constants, with no gaps and no
 * methods or state, numbered in the ordinal sort order of the names. Names that differ only in a
 * trailing number get consecutive values, so a member of such a group can be computed from the
 * group's first constant plus an offset.
 */
using System;

public class AtlasBattleMain
{
	public const Int32 BTPAUSEBTN = 0;
	public const Int32 BTSWITCHING1 = 1;
	public const Int32 BTSWITCHING2 = 2;
	public const Int32 BTSWITCHING3 = 3;
	public const Int32 BUFFABNORMALBASE1 = 4;
	public const Int32 BUFFABNORMALBASE2 = 5;
	public const Int32 BUFFABNORMALICON = 6;
	public const Int32 BUFFDOWNBASE1 = 7;
	public const Int32 BUFFDOWNBASE2 = 8;
	public const Int32 BUFFDOWNICON = 9;
	public const Int32 BUFFUPBASE1 = 10;
	public const Int32 BUFFUPBASE2 = 11;
	public const Int32 BUFFUPICON = 12;
	public const Int32 CINEMADETAILENEMY1 = 13;
	public const Int32 CINEMADETAILENEMY2 = 14;
	public const Int32 CINEMADETAILENEMY3 = 15;
	public const Int32 CINEMADETAILGIRLS1 = 16;
	public const Int32 CINEMADETAILGIRLS2 = 17;
	public const Int32 CINEMADETAILGIRLS3 = 18;
	/// <summary>
	/// The two-digit suffixes keep sort order and numeric order the same, so CINEMAPARTS01 + (n -
	/// 1) gives part n for n from 1 to 28; n = 28 gives 19 + 27 = 46.
	/// </summary>
	public const Int32 CINEMAPARTS01 = 19;
	public const Int32 CINEMAPARTS02 = 20;
	public const Int32 CINEMAPARTS03 = 21;
	public const Int32 CINEMAPARTS04 = 22;
	public const Int32 CINEMAPARTS05 = 23;
	public const Int32 CINEMAPARTS06 = 24;
	public const Int32 CINEMAPARTS07 = 25;
	public const Int32 CINEMAPARTS08 = 26;
	public const Int32 CINEMAPARTS09 = 27;
	public const Int32 CINEMAPARTS10 = 28;
	public const Int32 CINEMAPARTS11 = 29;
	public const Int32 CINEMAPARTS12 = 30;
	public const Int32 CINEMAPARTS13 = 31;
	public const Int32 CINEMAPARTS14 = 32;
	public const Int32 CINEMAPARTS15 = 33;
	public const Int32 CINEMAPARTS16 = 34;
	public const Int32 CINEMAPARTS17 = 35;
	public const Int32 CINEMAPARTS18 = 36;
	public const Int32 CINEMAPARTS19 = 37;
	public const Int32 CINEMAPARTS20 = 38;
	public const Int32 CINEMAPARTS21 = 39;
	public const Int32 CINEMAPARTS22 = 40;
	public const Int32 CINEMAPARTS23 = 41;
	public const Int32 CINEMAPARTS24 = 42;
	public const Int32 CINEMAPARTS25 = 43;
	public const Int32 CINEMAPARTS26 = 44;
	public const Int32 CINEMAPARTS27 = 45;
	public const Int32 CINEMAPARTS28 = 46;
	public const Int32 CINEMATOTALBASE1 = 47;
	public const Int32 CINEMATOTALBASE2 = 48;
	/// <summary>
	/// DAMAGE0 to DAMAGE9 are 49 to 58, so DAMAGE0 + d gives digit d; the number 305, taken digit
	/// by digit, maps to 52, 49 and 54.
	/// </summary>
	public const Int32 DAMAGE0 = 49;
	public const Int32 DAMAGE1 = 50;
	public const Int32 DAMAGE2 = 51;
	public const Int32 DAMAGE3 = 52;
	public const Int32 DAMAGE4 = 53;
	public const Int32 DAMAGE5 = 54;
	public const Int32 DAMAGE6 = 55;
	public const Int32 DAMAGE7 = 56;
	public const Int32 DAMAGE8 = 57;
	public const Int32 DAMAGE9 = 58;
	/// <summary>
	/// DAMAGEBOMN1 to DAMAGEBOMN3 are 59 to 61, and DAMAGEBOMP1 to DAMAGEBOMP7 continue at 62 to
	/// 68, so an offset past either group's last member lands in the next group or on DAMAGEMISS
	/// (69).
	/// </summary>
	public const Int32 DAMAGEBOMN1 = 59;
	public const Int32 DAMAGEBOMN2 = 60;
	public const Int32 DAMAGEBOMN3 = 61;
	public const Int32 DAMAGEBOMP1 = 62;
	public const Int32 DAMAGEBOMP2 = 63;
	public const Int32 DAMAGEBOMP3 = 64;
	public const Int32 DAMAGEBOMP4 = 65;
	public const Int32 DAMAGEBOMP5 = 66;
	public const Int32 DAMAGEBOMP6 = 67;
	public const Int32 DAMAGEBOMP7 = 68;
	public const Int32 DAMAGEMISS = 69;
	public const Int32 ITEMBOX1 = 70;
	public const Int32 ITEMBOX2 = 71;
	public const Int32 ITEMBOX3 = 72;
	public const Int32 ITEMBOXMARK = 73;
	public const Int32 PHASEBACK = 74;
	public const Int32 PHASEBACKLIMIT1 = 75;
	public const Int32 PHASEBACKLIMIT2 = 76;
	/// <summary>
	/// SPDBUTTON1 to SPDBUTTON4 are 77 to 80, one apart.
	/// </summary>
	public const Int32 SPDBUTTON1 = 77;
	public const Int32 SPDBUTTON2 = 78;
	public const Int32 SPDBUTTON3 = 79;
	public const Int32 SPDBUTTON4 = 80;
	public const Int32 SPECIALBAR = 81;
	public const Int32 SPECIALBARBASE1 = 82;
	public const Int32 SPECIALBARBASE2 = 83;
	public const Int32 SPECIALNUM1 = 84;
	public const Int32 SPECIALNUM2 = 85;
	public const Int32 SPECIALPARTS1 = 86;
	public const Int32 SPECIALPARTS2 = 87;
	public const Int32 SPECIALPARTS3 = 88;
	public const Int32 SPECIALPARTS4 = 89;
	public const Int32 SPECIALPARTS5 = 90;
	public const Int32 SPECIALTITLE = 91;
	public const Int32 TIMEPAETS1 = 92;
	public const Int32 TIMETITLE = 93;
	/// <summary>
	/// TOTALDAMAGE0 to TOTALDAMAGE9 are 94 to 103, which is DAMAGEd + 45 for each digit; for
	/// example, TOTALDAMAGE0 + 6 = 100 = TOTALDAMAGE6.
	/// </summary>
	public const Int32 TOTALDAMAGE0 = 94;
	public const Int32 TOTALDAMAGE1 = 95;
	public const Int32 TOTALDAMAGE2 = 96;
	public const Int32 TOTALDAMAGE3 = 97;
	public const Int32 TOTALDAMAGE4 = 98;
	public const Int32 TOTALDAMAGE5 = 99;
	public const Int32 TOTALDAMAGE6 = 100;
	public const Int32 TOTALDAMAGE7 = 101;
	public const Int32 TOTALDAMAGE8 = 102;
	public const Int32 TOTALDAMAGE9 = 103;
}
