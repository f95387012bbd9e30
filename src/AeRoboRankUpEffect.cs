/*
 * Numbers one hundred and twenty-two names from CIRCLE01BR at 0 to STARPARTICLE42 at 121, in
 * source order. The list mixes circle groups that take the corner suffixes BR, TR, BL, TL, the
 * side suffixes R, B, L, T, or both. It also holds GG01, FLASHWHITE, three PARTICLE series marked
 * S, M and L, and forty-two STARPARTICLE names.
 */
using UnityEngine;

public class AeRoboRankUpEffect {
    public const	int		CIRCLE01BR		= 0;
    public const	int		CIRCLE01TR		= 1;
    public const	int		CIRCLE01BL		= 2;
    public const	int		CIRCLE01TL		= 3;
    /// <summary>
    /// GG01 at 4 sits between the CIRCLE01 and CIRCLE02 groups, so CIRCLE02 starts at 5 rather than
    /// 4.
    /// </summary>
    public const	int		GG01			= 4;
    /// <summary>
    /// CIRCLE02 has eight names, four corners and then four sides at 9 to 12. CIRCLE03 and CIRCLE06
    /// have only the four side suffixes and start at 13 and 17.
    /// </summary>
    public const	int		CIRCLE02BR		= 5;
    public const	int		CIRCLE02TR		= 6;
    public const	int		CIRCLE02BL		= 7;
    public const	int		CIRCLE02TL		= 8;
    public const	int		CIRCLE02R		= 9;
    public const	int		CIRCLE02B		= 10;
    public const	int		CIRCLE02L		= 11;
    public const	int		CIRCLE02T		= 12;
    public const	int		CIRCLE03R		= 13;
    public const	int		CIRCLE03B		= 14;
    public const	int		CIRCLE03L		= 15;
    public const	int		CIRCLE03T		= 16;
    public const	int		CIRCLE06R		= 17;
    public const	int		CIRCLE06B		= 18;
    public const	int		CIRCLE06L		= 19;
    public const	int		CIRCLE06T		= 20;
    /// <summary>
    /// FLASHWHITE at 21 sits between the circle groups. CIRCLE04 follows at 22 to 25, while
    /// CIRCLE05 comes much later, at 76 to 79, after the particle series.
    /// </summary>
    public const	int		FLASHWHITE		= 21;
    public const	int		CIRCLE04BR		= 22;
    public const	int		CIRCLE04TR		= 23;
    public const	int		CIRCLE04BL		= 24;
    public const	int		CIRCLE04TL		= 25;
    /// <summary>
    /// PARTICLES and PARTICLEM each count down from 16 to 01, so PARTICLESn is 42 − n and
    /// PARTICLEMn is 58 − n. PARTICLES16 is 26 and PARTICLEM01 is 57.
    /// </summary>
    public const	int		PARTICLES16		= 26;
    public const	int		PARTICLES15		= 27;
    public const	int		PARTICLES14		= 28;
    public const	int		PARTICLES13		= 29;
    public const	int		PARTICLES12		= 30;
    public const	int		PARTICLES11		= 31;
    public const	int		PARTICLES10		= 32;
    public const	int		PARTICLES09		= 33;
    public const	int		PARTICLES08		= 34;
    public const	int		PARTICLES07		= 35;
    public const	int		PARTICLES06		= 36;
    public const	int		PARTICLES05		= 37;
    public const	int		PARTICLES04		= 38;
    public const	int		PARTICLES03		= 39;
    public const	int		PARTICLES02		= 40;
    public const	int		PARTICLES01		= 41;
    public const	int		PARTICLEM16		= 42;
    public const	int		PARTICLEM15		= 43;
    public const	int		PARTICLEM14		= 44;
    public const	int		PARTICLEM13		= 45;
    public const	int		PARTICLEM12		= 46;
    public const	int		PARTICLEM11		= 47;
    public const	int		PARTICLEM10		= 48;
    public const	int		PARTICLEM09		= 49;
    public const	int		PARTICLEM08		= 50;
    public const	int		PARTICLEM07		= 51;
    public const	int		PARTICLEM06		= 52;
    public const	int		PARTICLEM05		= 53;
    public const	int		PARTICLEM04		= 54;
    public const	int		PARTICLEM03		= 55;
    public const	int		PARTICLEM02		= 56;
    public const	int		PARTICLEM01		= 57;
    /// <summary>
    /// PARTICLEL has eighteen names but does not count straight down. L15 to L18 come first at 58
    /// to 61, then L14 down to L01 at 62 to 75. So L15 to L18 have the value n + 43, and L01 to L14
    /// have the value 76 − n; L15 is 58 and L14 is 62.
    /// </summary>
    public const	int		PARTICLEL15		= 58;
    public const	int		PARTICLEL16		= 59;
    public const	int		PARTICLEL17		= 60;
    public const	int		PARTICLEL18		= 61;
    public const	int		PARTICLEL14		= 62;
    public const	int		PARTICLEL13		= 63;
    public const	int		PARTICLEL12		= 64;
    public const	int		PARTICLEL11		= 65;
    public const	int		PARTICLEL10		= 66;
    public const	int		PARTICLEL09		= 67;
    public const	int		PARTICLEL08		= 68;
    public const	int		PARTICLEL07		= 69;
    public const	int		PARTICLEL06		= 70;
    public const	int		PARTICLEL05		= 71;
    public const	int		PARTICLEL04		= 72;
    public const	int		PARTICLEL03		= 73;
    public const	int		PARTICLEL02		= 74;
    public const	int		PARTICLEL01		= 75;
    public const	int		CIRCLE05BR		= 76;
    public const	int		CIRCLE05TR		= 77;
    public const	int		CIRCLE05BL		= 78;
    public const	int		CIRCLE05TL		= 79;
    /// <summary>
    /// STARPARTICLE names rise from STARPARTICLE01 at 80 to STARPARTICLE42 at 121, so STARPARTICLEn
    /// is 79 + n. STARPARTICLE42 is the last and highest value in the class.
    /// </summary>
    public const	int		STARPARTICLE01	= 80;
    public const	int		STARPARTICLE02	= 81;
    public const	int		STARPARTICLE03	= 82;
    public const	int		STARPARTICLE04	= 83;
    public const	int		STARPARTICLE05	= 84;
    public const	int		STARPARTICLE06	= 85;
    public const	int		STARPARTICLE07	= 86;
    public const	int		STARPARTICLE08	= 87;
    public const	int		STARPARTICLE09	= 88;
    public const	int		STARPARTICLE10	= 89;
    public const	int		STARPARTICLE11	= 90;
    public const	int		STARPARTICLE12	= 91;
    public const	int		STARPARTICLE13	= 92;
    public const	int		STARPARTICLE14	= 93;
    public const	int		STARPARTICLE15	= 94;
    public const	int		STARPARTICLE16	= 95;
    public const	int		STARPARTICLE17	= 96;
    public const	int		STARPARTICLE18	= 97;
    public const	int		STARPARTICLE19	= 98;
    public const	int		STARPARTICLE20	= 99;
    public const	int		STARPARTICLE21	= 100;
    public const	int		STARPARTICLE22	= 101;
    public const	int		STARPARTICLE23	= 102;
    public const	int		STARPARTICLE24	= 103;
    public const	int		STARPARTICLE25	= 104;
    public const	int		STARPARTICLE26	= 105;
    public const	int		STARPARTICLE27	= 106;
    public const	int		STARPARTICLE28	= 107;
    public const	int		STARPARTICLE29	= 108;
    public const	int		STARPARTICLE30	= 109;
    public const	int		STARPARTICLE31	= 110;
    public const	int		STARPARTICLE32	= 111;
    public const	int		STARPARTICLE33	= 112;
    public const	int		STARPARTICLE34	= 113;
    public const	int		STARPARTICLE35	= 114;
    public const	int		STARPARTICLE36	= 115;
    public const	int		STARPARTICLE37	= 116;
    public const	int		STARPARTICLE38	= 117;
    public const	int		STARPARTICLE39	= 118;
    public const	int		STARPARTICLE40	= 119;
    public const	int		STARPARTICLE41	= 120;
    public const	int		STARPARTICLE42	= 121;
}
