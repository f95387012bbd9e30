/*
 * Declares fifty integer constants valued 0 through 49, dense and in ordinal name order, with no
 * methods or state. Names are compared character by character, so the four COST_ entries sort
 * among the other CO names, and COST_GRAVITON at 11 follows COMPANYLOGO3 at 10.
 */
using UnityEngine;

public class AtlasStatusArmsStatus {
	public const int ARMSMAIN	= 0;
	public const int ARMSSUB	= 1;
	public const int ATTRIBUTEICON_1	= 2;
	public const int ATTRIBUTEICON_2	= 3;
	public const int ATTRIBUTEICON_3	= 4;
	public const int ATTRIBUTEICON_4	= 5;
	public const int BASEPATTERN	= 6;
	public const int BLACK	= 7;
	public const int COMPANYLOGO1	= 8;
	public const int COMPANYLOGO2	= 9;
	public const int COMPANYLOGO3	= 10;
	public const int COST_GRAVITON	= 11;
	public const int COST_NANOMACHINE	= 12;
	public const int COST_PHOTON	= 13;
	public const int COST_RAREMETAL	= 14;
	public const int FONTARMOR	= 15;
	public const int FONTBULLETS	= 16;
	public const int FONTDELAY	= 17;
	public const int FONTHIT	= 18;
	public const int FONTPOWER	= 19;
	public const int FONTRANGE	= 20;
	public const int FONTSCOUT	= 21;
	public const int GRADATION	= 22;
	/// <summary>
	/// LABELFONT1 and LABELFONT3 take the adjacent values 25 and 26 with no LABELFONT2 between
	/// them, so the digit is not an offset.
	/// </summary>
	public const int LABEL1	= 23;
	public const int LABEL2	= 24;
	public const int LABELFONT1	= 25;
	public const int LABELFONT3	= 26;
	public const int LINE	= 27;
	public const int LISTRARITYSTAR1	= 28;
	public const int LISTRARITYSTAR2	= 29;
	public const int LISTRARITYSTAR3	= 30;
	public const int PARALINE1	= 31;
	public const int PARALINE2	= 32;
	public const int RANGEICON_1	= 33;
	public const int RANGEICON_2	= 34;
	public const int RANGEICON_3	= 35;
	public const int STARANK01	= 36;
	public const int STARANK02	= 37;
	public const int STARANK03	= 38;
	public const int STARANK04	= 39;
	public const int STARANK05	= 40;
	public const int STARANK06	= 41;
	/// <summary>
	/// The STATSELECT pairs run 42 to 47, so STATSELECTa_b is 40 plus 2 times a plus b minus 1; for
	/// example, STATSELECT3_2 is 40 + 6 + 1 = 47.
	/// </summary>
	public const int STATSELECT1_1	= 42;
	public const int STATSELECT1_2	= 43;
	public const int STATSELECT2_1	= 44;
	public const int STATSELECT2_2	= 45;
	public const int STATSELECT3_1	= 46;
	public const int STATSELECT3_2	= 47;
	public const int STATUSKEY1	= 48;
	public const int STATUSKEY2	= 49;
}
