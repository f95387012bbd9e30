/*
 * Declares fifty-four integer constants valued 0 through 53, dense and in ordinal name order, with
 * no methods or state. The STARANK, STATSELECT and STATUSKEY names also appear in
 * AtlasStatusArmsStatus, each 4 lower there than here. For example, STATUSKEY2 is 53 here against
 * 49 there.
 */
using UnityEngine;

public class AtlasStatusGirlsStatus {
	public const int BLACK	= 0;
	public const int DRAFTCROWN1	= 1;
	public const int DRAFTCROWN2	= 2;
	public const int DRAFTCROWN3	= 3;
	public const int EXPBAR	= 4;
	public const int EXPFRAME	= 5;
	public const int FINDMARK	= 6;
	public const int FONTDEFENCE	= 7;
	/// <summary>
	/// The ten FONT entries fill 7 to 16 in name order, between FINDMARK at 6 and GRADATION at 17.
	/// </summary>
	public const int FONTDEXTERITY	= 8;
	public const int FONTELECT	= 9;
	public const int FONTENERGY	= 10;
	public const int FONTGRAVITY	= 11;
	public const int FONTLUCKY	= 12;
	public const int FONTMELEE	= 13;
	public const int FONTPHYSICAL	= 14;
	public const int FONTSEARCH	= 15;
	public const int FONTSHOOT	= 16;
	public const int GRADATION	= 17;
	public const int LABEL1	= 18;
	public const int LABEL2	= 19;
	public const int LABELFONT1	= 20;
	public const int LABELFONT2	= 21;
	public const int LINE	= 22;
	public const int LVFONT1	= 23;
	public const int LVFONT2	= 24;
	public const int NEXTFONT1	= 25;
	public const int NEXTFONT2	= 26;
	public const int PARAFRAME	= 27;
	public const int PARAGROWBAR	= 28;
	public const int PARAPLUSBAR	= 29;
	public const int RANKSTAR1	= 30;
	public const int RANKSTAR2	= 31;
	public const int RANKSTAR3	= 32;
	public const int STAMINABTN	= 33;
	/// <summary>
	/// STAMINACHIPS has no 2 entry, so STAMINACHIPS3 takes 35 right after STAMINACHIPS1 at 34, and
	/// the chip number cannot simply be added to a base.
	/// </summary>
	public const int STAMINACHIPS1	= 34;
	public const int STAMINACHIPS3	= 35;
	public const int STAMINACHIPS4	= 36;
	public const int STAMINACHIPS5	= 37;
	public const int STAMINAFRAME	= 38;
	public const int STANUMK	= 39;
	public const int STARANK01	= 40;
	public const int STARANK02	= 41;
	public const int STARANK03	= 42;
	public const int STARANK04	= 43;
	public const int STARANK05	= 44;
	public const int STARANK06	= 45;
	public const int STATSELECT1_1	= 46;
	public const int STATSELECT1_2	= 47;
	public const int STATSELECT2_1	= 48;
	public const int STATSELECT2_2	= 49;
	public const int STATSELECT3_1	= 50;
	public const int STATSELECT3_2	= 51;
	public const int STATUSKEY1	= 52;
	public const int STATUSKEY2	= 53;
}
