/*
 * Numbers thirty-seven names from 0 to 36 in source order. They run through the WIN and LINE
 * names, two BTN families, TEXTNO and TEXTYES, four ICON names with their four plain partners, and
 * then MAINTEXT, GG and the two BUTTON names.
 */
using UnityEngine;

public class AeRepairMessage {
    public const	int		WIN4		= 0;
    public const	int		WIN2_2 		= 1;
    public const	int		WIN3_1 		= 2;
    public const	int		WIN2_3      = 3;
    public const	int		WIN2_1 		= 4;
    public const	int		WIN1_4      = 5;
    public const	int		WIN1_3      = 6;
    public const	int		WIN1_2      = 7;
    public const	int		WIN1_1      = 8;
    public const	int		LINE2		= 9;
    public const	int		LINE1		= 10;
    /// <summary>
    /// BTN_B and BTN_R use the same six suffixes in the same order, so each BTN_R value is its
    /// BTN_B twin plus 6; BTN_B1_1 is 16 and BTN_R1_1 is 22.
    /// </summary>
    public const	int		BTN_B2_2 	= 11;
    public const	int		BTN_B2_1    = 12;
    public const	int		BTN_B1_4    = 13;
    public const	int		BTN_B1_3    = 14;
    public const	int		BTN_B1_2    = 15;
    public const	int		BTN_B1_1    = 16;
    public const	int		BTN_R2_2 	= 17;
    public const	int		BTN_R2_1    = 18;
    public const	int		BTN_R1_4    = 19;
    public const	int		BTN_R1_3    = 20;
    public const	int		BTN_R1_2    = 21;
    public const	int		BTN_R1_1    = 22;
    public const	int		TEXTNO      = 23;
    public const	int		TEXTYES     = 24;
    /// <summary>
    /// Each ICON name sits four below its plain partner: NANOMACHINEICON is 25 and NANOMACHINE is
    /// 29, and PHOTONICON is 27 and PHOTON is 31.
    /// </summary>
    public const	int		NANOMACHINEICON                = 25;
    public const	int		GRAVITONICON       = 26;
		public const	int		PHOTONICON       = 27;
		public const	int		RAREMETALICON       = 28;
    public const	int		NANOMACHINE = 29;
    public const	int		GRAVITON    = 30;
		public const	int		PHOTON    = 31;
		public const	int		RAREMETAL    = 32;
    public const	int		MAINTEXT    = 33;
    public const	int		GG          = 34;
    public const	int		BUTTONNO    = 35;
		public const	int		BUTTONYES    = 36;
}
