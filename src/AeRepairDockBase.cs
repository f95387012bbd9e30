/*
 * Assigns the values 0 to 28, one per line in source order. The first thirteen go to BG names
 * counted down from BG13, and the rest go to four groups of four names for DOCK4 down to DOCK1.
 */
using UnityEngine;

public class AeRepairDockBase {
    /// <summary>
    /// BG13 takes 0 and BG01 takes 12, so BG number n has the value 13 minus n; BG05 is 8.
    /// </summary>
    public const int		BG13		= 0;
    public const int		BG12		= 1;
    public const int		BG11		= 2;
    public const int		BG10		= 3;
    public const int		BG09		= 4;
    public const int		BG08		= 5;
    public const int		BG07		= 6;
    public const int		BG06		= 7;
    public const int		BG05		= 8;
    public const int		BG04		= 9;
    public const int		BG03		= 10;
    public const int		BG02		= 11;
    public const int		BG01		= 12;
    /// <summary>
    /// Each dock group spans four values, and group k starts at 13 + 4 × (4 − k); DOCK1's group
    /// starts at 25.
    /// </summary>
    public const int		MAIN_DOCK4	= 13;
    public const int		NO_DOCK4	= 14;
    public const int		FONT_DOCK4	= 15;
    public const int		DOCK4		= 16;
    public const int		MAIN_DOCK3	= 17;
    public const int		NO_DOCK3	= 18;
    public const int		FONT_DOCK3	= 19;
    public const int		DOCK3		= 20;
    public const int		MAIN_DOCK2	= 21;
    public const int		NO_DOCK2	= 22;
    public const int		FONT_DOCK2	= 23;
    public const int		DOCK2		= 24;
    public const int		MAIN_DOCK1	= 25;
    public const int		NO_DOCK1	= 26;
    public const int		FONT_DOCK1	= 27;
    public const int		DOCK1		= 28;
}
