/*
 * Holds named integer values in the mCommon namespace, grouped into classes that contain nothing
 * but public int constants: sets named for evolution screens, and a face set and a lip-sync set
 * for each named face. No method or state is shown; other code reads each fixed number through its
 * name. In most classes the values start at 0 and rise by one per line with no gaps, so the last
 * value plus one is the entry count, but the lip-sync classes hold two ranges that both start at
 * 0. Numbered names often count down as their values rise, so the formula for each numbered group
 * is given where it is declared.
 */
using UnityEngine;
using LitJson;
namespace mCommon {
/// <summary>
/// Ten entries, 0 to 9; each R- and L-suffixed window and name-plate entry sits on either side of
/// its plain one, for example MESSAGEWINDOWBASER at 2, MESSAGEWINDOWBASE at 3 and
/// MESSAGEWINDOWBASEL at 4.
/// </summary>
public class AeGirlsEvolutionBG{
	public const int	BG02		= (0);
	public const int	GIRLSPOS		= (1);
	public const int	MESSAGEWINDOWBASER		= (2);
	public const int	MESSAGEWINDOWBASE		= (3);
	public const int	MESSAGEWINDOWBASEL		= (4);
	public const int	NAMEPLATER		= (5);
	public const int	NAMEPLATE		= (6);
	public const int	NAMEPLATEL		= (7);
	public const int	TEXT		= (8);
	public const int	NAME		= (9);

}

/// <summary>
/// 122 entries, 0 to 121, with no gaps and in rising order; within a numbered group the suffix does
/// not give the value without that group's formula.
/// </summary>
public class AeGirlsEvolutionEffect{
	public const int	BG		= (0);
	/// <summary>
	/// CIRCLE01, CIRCLE02, CIRCLE04 and CIRCLE05 each list their corners as BR, TR, BL, TL, so the
	/// corner gives an offset of 0 to 3 from the group's first value: CIRCLE02TL is 5 plus 3, which
	/// is 8.
	/// </summary>
	public const int	CIRCLE01BR		= (1);
	public const int	CIRCLE01TR		= (2);
	public const int	CIRCLE01BL		= (3);
	public const int	CIRCLE01TL		= (4);
	public const int	CIRCLE02BR		= (5);
	public const int	CIRCLE02TR		= (6);
	public const int	CIRCLE02BL		= (7);
	public const int	CIRCLE02TL		= (8);
	public const int	CIRCLE02R		= (9);
	public const int	CIRCLE02B		= (10);
	public const int	CIRCLE02L		= (11);
	public const int	CIRCLE02T		= (12);
	public const int	CIRCLE03R		= (13);
	public const int	CIRCLE03B		= (14);
	public const int	CIRCLE03L		= (15);
	public const int	CIRCLE03T		= (16);
	/// <summary>
	/// CIRCLE06 takes 17 to 20, ahead of CIRCLE04 at 22 to 25 and CIRCLE05 at 76 to 79, so the
	/// circle number and the value do not rise together.
	/// </summary>
	public const int	CIRCLE06R		= (17);
	public const int	CIRCLE06B		= (18);
	public const int	CIRCLE06L		= (19);
	public const int	CIRCLE06T		= (20);
	public const int	FLASHWHITE		= (21);
	public const int	CIRCLE04BR		= (22);
	public const int	CIRCLE04TR		= (23);
	public const int	CIRCLE04BL		= (24);
	public const int	CIRCLE04TL		= (25);
	/// <summary>
	/// PARTICLES n is 42 minus n, so PARTICLES16 is 26 and PARTICLES01 is 41.
	/// </summary>
	public const int	PARTICLES16		= (26);
	public const int	PARTICLES15		= (27);
	public const int	PARTICLES14		= (28);
	public const int	PARTICLES13		= (29);
	public const int	PARTICLES12		= (30);
	public const int	PARTICLES11		= (31);
	public const int	PARTICLES10		= (32);
	public const int	PARTICLES09		= (33);
	public const int	PARTICLES08		= (34);
	public const int	PARTICLES07		= (35);
	public const int	PARTICLES06		= (36);
	public const int	PARTICLES05		= (37);
	public const int	PARTICLES04		= (38);
	public const int	PARTICLES03		= (39);
	public const int	PARTICLES02		= (40);
	public const int	PARTICLES01		= (41);
	/// <summary>
	/// PARTICLEM n is 58 minus n, so PARTICLEM16 is 42 and PARTICLEM01 is 57.
	/// </summary>
	public const int	PARTICLEM16		= (42);
	public const int	PARTICLEM15		= (43);
	public const int	PARTICLEM14		= (44);
	public const int	PARTICLEM13		= (45);
	public const int	PARTICLEM12		= (46);
	public const int	PARTICLEM11		= (47);
	public const int	PARTICLEM10		= (48);
	public const int	PARTICLEM09		= (49);
	public const int	PARTICLEM08		= (50);
	public const int	PARTICLEM07		= (51);
	public const int	PARTICLEM06		= (52);
	public const int	PARTICLEM05		= (53);
	public const int	PARTICLEM04		= (54);
	public const int	PARTICLEM03		= (55);
	public const int	PARTICLEM02		= (56);
	public const int	PARTICLEM01		= (57);
	/// <summary>
	/// PARTICLEL15 to PARTICLEL18 take 58 to 61 before PARTICLEL14, so PARTICLEL n is 43 plus n for
	/// 15 to 18 and 76 minus n for 1 to 14: PARTICLEL15 is 58 and PARTICLEL14 is 62.
	/// </summary>
	public const int	PARTICLEL15		= (58);
	public const int	PARTICLEL16		= (59);
	public const int	PARTICLEL17		= (60);
	public const int	PARTICLEL18		= (61);
	public const int	PARTICLEL14		= (62);
	public const int	PARTICLEL13		= (63);
	public const int	PARTICLEL12		= (64);
	public const int	PARTICLEL11		= (65);
	public const int	PARTICLEL10		= (66);
	public const int	PARTICLEL09		= (67);
	public const int	PARTICLEL08		= (68);
	public const int	PARTICLEL07		= (69);
	public const int	PARTICLEL06		= (70);
	public const int	PARTICLEL05		= (71);
	public const int	PARTICLEL04		= (72);
	public const int	PARTICLEL03		= (73);
	public const int	PARTICLEL02		= (74);
	public const int	PARTICLEL01		= (75);
	public const int	CIRCLE05BR		= (76);
	public const int	CIRCLE05TR		= (77);
	public const int	CIRCLE05BL		= (78);
	public const int	CIRCLE05TL		= (79);
	/// <summary>
	/// STARPARTICLE n is 79 plus n, so STARPARTICLE01 is 80 and STARPARTICLE42 is 121, the highest
	/// value in the class.
	/// </summary>
	public const int	STARPARTICLE01		= (80);
	public const int	STARPARTICLE02		= (81);
	public const int	STARPARTICLE03		= (82);
	public const int	STARPARTICLE04		= (83);
	public const int	STARPARTICLE05		= (84);
	public const int	STARPARTICLE06		= (85);
	public const int	STARPARTICLE07		= (86);
	public const int	STARPARTICLE08		= (87);
	public const int	STARPARTICLE09		= (88);
	public const int	STARPARTICLE10		= (89);
	public const int	STARPARTICLE11		= (90);
	public const int	STARPARTICLE12		= (91);
	public const int	STARPARTICLE13		= (92);
	public const int	STARPARTICLE14		= (93);
	public const int	STARPARTICLE15		= (94);
	public const int	STARPARTICLE16		= (95);
	public const int	STARPARTICLE17		= (96);
	public const int	STARPARTICLE18		= (97);
	public const int	STARPARTICLE19		= (98);
	public const int	STARPARTICLE20		= (99);
	public const int	STARPARTICLE21		= (100);
	public const int	STARPARTICLE22		= (101);
	public const int	STARPARTICLE23		= (102);
	public const int	STARPARTICLE24		= (103);
	public const int	STARPARTICLE25		= (104);
	public const int	STARPARTICLE26		= (105);
	public const int	STARPARTICLE27		= (106);
	public const int	STARPARTICLE28		= (107);
	public const int	STARPARTICLE29		= (108);
	public const int	STARPARTICLE30		= (109);
	public const int	STARPARTICLE31		= (110);
	public const int	STARPARTICLE32		= (111);
	public const int	STARPARTICLE33		= (112);
	public const int	STARPARTICLE34		= (113);
	public const int	STARPARTICLE35		= (114);
	public const int	STARPARTICLE36		= (115);
	public const int	STARPARTICLE37		= (116);
	public const int	STARPARTICLE38		= (117);
	public const int	STARPARTICLE39		= (118);
	public const int	STARPARTICLE40		= (119);
	public const int	STARPARTICLE41		= (120);
	public const int	STARPARTICLE42		= (121);

}

/// <summary>
/// Twelve entries, 0 to 11, with four RANKUPRESULT entries at 2 to 5 and four EFRESULT entries at 6
/// to 9.
/// </summary>
public class AeGirlsEvolutionResult{
	public const int	BG		= (0);
	public const int	BGBLACK		= (1);
	public const int	RANKUPRESULT_P		= (2);
	public const int	RANKUPRESULT_U		= (3);
	public const int	RANKUPRESULT_K		= (4);
	public const int	RANKUPRESULT_N		= (5);
	public const int	EFRESULT_S		= (6);
	public const int	EFRESULT_KA		= (7);
	public const int	EFRESULT_M		= (8);
	public const int	EFRESULT_H		= (9);
	public const int	EFSTARGLOW1		= (10);
	public const int	EFSTARGLOW2		= (11);

}

/// <summary>
/// A single entry at 0, so the only valid value for this set is 0.
/// </summary>
public class AeGirlsEvolutionStatus{
	public const int	NEXTBTN		= (0);

}

/// <summary>
/// 113 entries, 0 to 112, with no gaps.
/// </summary>
public class AeGirlsEvolutionTopAfter{
	public const int	SGFULL		= (0);
	public const int	MATERIALWIN1		= (1);
	/// <summary>
	/// The six-slot groups follow one rule: for slot n, ITEMICONFRAME is 8 minus n, and each later
	/// group adds 6, up to POSSESS_NUM at 38 minus n. For slot 1 that gives frame 7, icon 13, slash
	/// mark 19, need 25, possess-R 31 and possess 37.
	/// </summary>
	public const int	ITEMICONFRAME6		= (2);
	public const int	ITEMICONFRAME5		= (3);
	public const int	ITEMICONFRAME4		= (4);
	public const int	ITEMICONFRAME3		= (5);
	public const int	ITEMICONFRAME2		= (6);
	public const int	ITEMICONFRAME1		= (7);
	public const int	ITEMICON6		= (8);
	public const int	ITEMICON5		= (9);
	public const int	ITEMICON4		= (10);
	public const int	ITEMICON3		= (11);
	public const int	ITEMICON2		= (12);
	public const int	ITEMICON1		= (13);
	public const int	SLASHMARK6		= (14);
	public const int	SLASHMARK5		= (15);
	public const int	SLASHMARK4		= (16);
	public const int	SLASHMARK3		= (17);
	public const int	SLASHMARK2		= (18);
	public const int	SLASHMARK1		= (19);
	public const int	NEED_NUM6		= (20);
	public const int	NEED_NUM5		= (21);
	public const int	NEED_NUM4		= (22);
	public const int	NEED_NUM3		= (23);
	public const int	NEED_NUM2		= (24);
	public const int	NEED_NUM1		= (25);
	public const int	POSSESS_NUMR6		= (26);
	public const int	POSSESS_NUMR5		= (27);
	public const int	POSSESS_NUMR4		= (28);
	public const int	POSSESS_NUMR3		= (29);
	public const int	POSSESS_NUMR2		= (30);
	public const int	POSSESS_NUMR1		= (31);
	public const int	POSSESS_NUM6		= (32);
	public const int	POSSESS_NUM5		= (33);
	public const int	POSSESS_NUM4		= (34);
	public const int	POSSESS_NUM3		= (35);
	public const int	POSSESS_NUM2		= (36);
	public const int	POSSESS_NUM1		= (37);
	public const int	ITEMTEXT		= (38);
	public const int	CREDITSR		= (39);
	public const int	CREDITS		= (40);
	public const int	CREDITSICON		= (41);
	public const int	CREDITSTEXT		= (42);
	public const int	BASECHANGEBTN		= (43);
	/// <summary>
	/// RANKUPBTN n is 47 minus n, so RANKUPBTN3 is 44 and RANKUPBTN1 is 46.
	/// </summary>
	public const int	RANKUPBTN3		= (44);
	public const int	RANKUPBTN2		= (45);
	public const int	RANKUPBTN1		= (46);
	public const int	EVOLUTIONBTNFONT		= (47);
	public const int	EVOLUTIONBTN		= (48);
	/// <summary>
	/// HINTBASE n is 55 minus n, so HINTBASE6 is 49 and HINTBASE1 is 54.
	/// </summary>
	public const int	HINTBASE6		= (49);
	public const int	HINTBASE5		= (50);
	public const int	HINTBASE4		= (51);
	public const int	HINTBASE3		= (52);
	public const int	HINTBASE2		= (53);
	public const int	HINTBASE1		= (54);
	public const int	HINT6		= (55);
	public const int	HINT5		= (56);
	public const int	HINT4		= (57);
	/// <summary>
	/// HINTFONT2 at 58 splits the HINT run, so HINT n is 61 minus n for 4 to 6 and 62 minus n for 1
	/// to 3: HINT4 is 57 and HINT3 is 59.
	/// </summary>
	public const int	HINTFONT2		= (58);
	public const int	HINT3		= (59);
	public const int	HINT2		= (60);
	public const int	HINT1		= (61);
	public const int	HINTFONT		= (62);
	public const int	EVOLUTIONGIRLSSTAWIN01		= (63);
	/// <summary>
	/// From 64 to 90 the entries come in threes of arrow, name and rank, one three for each of nine
	/// names, so LUCKY is 65 with its arrow at 64 and its rank at 66.
	/// </summary>
	public const int	LUCKYEVOARROW		= (64);
	public const int	LUCKY		= (65);
	public const int	LUCKYRANK		= (66);
	public const int	DEXTERITYEVOARROW		= (67);
	public const int	DEXTERITY		= (68);
	public const int	DEXTERITYRANK		= (69);
	public const int	ELECTEVOARROW		= (70);
	public const int	ELECT		= (71);
	public const int	ELECTRANK		= (72);
	public const int	SEARCHEVOARROW		= (73);
	public const int	SEARCH		= (74);
	public const int	SEARCHRANK		= (75);
	public const int	GRAVITYEVOARROW		= (76);
	public const int	GRAVITY		= (77);
	public const int	GRAVITYRANK		= (78);
	public const int	DEFENSEEVOARROW		= (79);
	public const int	DEFENSE		= (80);
	public const int	DEFENSERANK		= (81);
	public const int	ENERGYEVOARROW		= (82);
	public const int	ENERGY		= (83);
	public const int	ENERGYRANK		= (84);
	public const int	SHOOTEVOARROW		= (85);
	public const int	SHOOT		= (86);
	public const int	SHOOTRANK		= (87);
	public const int	PHYSICALEVOARROW		= (88);
	public const int	PHYSICAL		= (89);
	public const int	PHYSICALRANK		= (90);
	/// <summary>
	/// MELEE breaks the arrow-first pattern: its name is 91 and its arrow 92, with the rank still
	/// last at 93.
	/// </summary>
	public const int	MELEE		= (91);
	public const int	MELEEEVOARROW		= (92);
	public const int	MELEERANK		= (93);
	public const int	EXP		= (94);
	/// <summary>
	/// The ten EVO entries at 95 to 104 follow a different name order from the triples above, so
	/// their values cannot be worked out from a triple's position.
	/// </summary>
	public const int	EVODEXTERITY		= (95);
	public const int	EVOSEARCH		= (96);
	public const int	EVODEFENSE		= (97);
	public const int	EVOSHOOT		= (98);
	public const int	EVOMELEE		= (99);
	public const int	EVOLUCKY		= (100);
	public const int	EVOELECT		= (101);
	public const int	EVOGRAVITY		= (102);
	public const int	EVOPHYSICAL		= (103);
	public const int	EVOENERGY		= (104);
	public const int	GIRLSSTAFONT2		= (105);
	public const int	GIRLSSTAFONT1		= (106);
	public const int	LVEVO		= (107);
	public const int	LVEVOR		= (108);
	public const int	LVEVOFONT		= (109);
	public const int	SGNAME		= (110);
	public const int	SGEVOLUTIONNAME		= (111);
	public const int	TYPEICON		= (112);

}

/// <summary>
/// Four entries: BASE at 0, and EYE0n at 4 minus n, so EYE03 is 1 and EYE01 is 3.
/// </summary>
public class AeACHERNAR_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

/// <summary>
/// Two ranges share this class: LIPSYNCH0n is n minus 1, from 0 to 5, and MOUTH0n is 3 minus n,
/// from 0 to 2, so LIPSYNCH01 and MOUTH03 are both 0.
/// </summary>
public class AeACHERNAR_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	/// <summary>
	/// MOUTH values count down by name, so MOUTH01 at 2 is the top of this short range.
	/// </summary>
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

/// <summary>
/// Same four values as AeACHERNAR_FACE01.
/// </summary>
public class AeACRUX_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

/// <summary>
/// Same two overlapping ranges as AeACHERNAR_FACE01_LipSynch.
/// </summary>
public class AeACRUX_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

/// <summary>
/// Each FACE01 class here repeats the same layout, so an eye value that is valid for one face is
/// valid for every face.
/// </summary>
public class AeALCOL_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

/// <summary>
/// LIPSYNCH06 at 5 is the largest value in every lip-sync class shown.
/// </summary>
public class AeALCOL_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

public class AeALCYONE_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

public class AeALCYONE_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

public class AeALDEBARAN_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

public class AeALDEBARAN_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

public class AeALDERAMIN_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}

public class AeALDERAMIN_FACE01_LipSynch{
	public const int	LIPSYNCH01		= (0);
	public const int	LIPSYNCH02		= (1);
	public const int	LIPSYNCH03		= (2);
	public const int	LIPSYNCH04		= (3);
	public const int	LIPSYNCH05		= (4);
	public const int	LIPSYNCH06		= (5);
	public const int	MOUTH03		= (0);
	public const int	MOUTH02		= (1);
	public const int	MOUTH01		= (2);

}

/// <summary>
/// Same four values as the other FACE01 classes: BASE at 0 and EYE01 at 3.
/// </summary>
public class AeALFIRK_FACE01{
	public const int	BASE		= (0);
	public const int	EYE03		= (1);
	public const int	EYE02		= (2);
	public const int	EYE01		= (3);

}
}
