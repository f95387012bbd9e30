/*
 * Numbers thirty-three names from SOZAISTAUP1 at 0 to HINTFONT at 32, in source order. Several
 * names match names in AeRoboMergeSelect but take other values; SELECTNUM is 27 here and 67 there.
 */
using UnityEngine;

public class AeRoboMergeTOP {
    public const	int		SOZAISTAUP1			= 0;
    public const	int		NAMEWIN5			= 1;
    public const	int		NAMEWIN4			= 2;
    public const	int		NAMEWIN3			= 3;
    public const	int		NAMEWIN2 			= 4;
    public const	int		NAMEWIN1			= 5;
    public const	int		SELECTFRAME03		= 6;
    public const	int		SELECTFRAME02		= 7;
    public const	int		SELECTFRAME01		= 8;
    public const	int		SKILLFONT			= 9;
    public const	int		STATUSFONT2			= 10;
    public const	int		STATUSFONT1			= 11;
    public const	int		LVFONT				= 12;
    public const	int		MERGESELECTBTN2		= 13;
    public const	int		MERGESELECTBTN1		= 14;
    public const	int		MERGEBTN3			= 15;
    public const	int		MERGEBTN2			= 16;
    public const	int		MERGEBTN1			= 17;
    public const	int		MERGEBTNFONT		= 18;
    /// <summary>
    /// BASESELECTBTN4 to BASESELECTBTN1 count down across 19 to 22, and the plain BASESELECTBTN
    /// follows them at 23.
    /// </summary>
    public const	int		BASESELECTBTN4		= 19;
    public const	int		BASESELECTBTN3		= 20;
    public const	int		BASESELECTBTN2		= 21;
    public const	int		BASESELECTBTN1		= 22;
    public const	int		BASESELECTBTN		= 23;
    public const	int		SELECTFRAME3		= 24;
    public const	int		SELECTFRAME2		= 25;
    public const	int		SELECTFRAME1		= 26;
    public const	int		SELECTNUM			= 27;
    /// <summary>
    /// HINT4 at 31 comes after HINT1, the same order as in AeRoboMergeSelect.
    /// </summary>
    public const	int		HINT3				= 28;
    public const	int		HINT2				= 29;
    public const	int		HINT1				= 30;
    public const	int		HINT4				= 31;
    public const	int		HINTFONT			= 32;
}
