/*
 * Declares ninety-eight integer constants valued 0 through 97, dense and in ordinal name order,
 * and nothing else. Many names here also appear in AtlasSortieProbe with other values. For
 * example, TEAM is 97 here and 83 there, and BACKBLACK is 6 here and 1 there, so the two classes
 * cannot stand in for each other.
 */
using UnityEngine;

public class AtlasSortieBattle {
	public const int ARROW1	= 0;
	public const int ARROW2	= 1;
	public const int ATTRIBUTEICON_1	= 2;
	public const int ATTRIBUTEICON_2	= 3;
	public const int ATTRIBUTEICON_3	= 4;
	public const int ATTRIBUTEICON_4	= 5;
	public const int BACKBLACK	= 6;
	public const int BRIEFINGFLAME01	= 7;
	public const int BRIEFINGFLAME02	= 8;
	public const int BRIEFINGFLAME03	= 9;
	public const int BRIEFINGFLAME04	= 10;
	public const int BRIEFINGFLAME05	= 11;
	public const int BRIEFINGFLAME06	= 12;
	public const int BRIEFINGFLAME07	= 13;
	public const int BRIEFINGFLAME08	= 14;
	public const int BRIEFINGFLAME09	= 15;
	public const int BRIEFINGFONT	= 16;
	public const int CONTENTFONT	= 17;
	/// <summary>
	/// COSTFLAME01 to COSTFLAME11 fill 18 to 28, so COSTFLAMEn is 17 plus n for n from 1 to 11.
	/// </summary>
	public const int COSTFLAME01	= 18;
	public const int COSTFLAME02	= 19;
	public const int COSTFLAME03	= 20;
	public const int COSTFLAME04	= 21;
	public const int COSTFLAME05	= 22;
	public const int COSTFLAME06	= 23;
	public const int COSTFLAME07	= 24;
	public const int COSTFLAME08	= 25;
	public const int COSTFLAME09	= 26;
	public const int COSTFLAME10	= 27;
	public const int COSTFLAME11	= 28;
	/// <summary>
	/// CP1 and CP5 take the adjacent values 29 and 30, so the digit in a name is not an offset from
	/// a base.
	/// </summary>
	public const int CP1	= 29;
	public const int CP5	= 30;
	public const int FINDFRAME	= 31;
	public const int FINDTOTAL	= 32;
	public const int FRIEND	= 33;
	public const int GUEST	= 34;
	/// <summary>
	/// HINT1 through HINT4 are 35 to 38, so HINTn is 34 plus n; AtlasSortieProbe has no HINT1 and
	/// puts HINT2 at 39.
	/// </summary>
	public const int HINT1	= 35;
	public const int HINT2	= 36;
	public const int HINT3	= 37;
	public const int HINT4	= 38;
	public const int HPCELL	= 39;
	public const int LASTLOGINFONT	= 40;
	public const int LEADERFLAME1	= 41;
	public const int LEADERFLAME2	= 42;
	public const int LEADERFONT	= 43;
	public const int LVCELL	= 44;
	public const int MISSION01	= 45;
	public const int MISSION02	= 46;
	public const int MISSION03	= 47;
	public const int MISSION04	= 48;
	public const int MOVECOUNTFONT	= 49;
	public const int PAGEMARKER1	= 50;
	public const int PAGEMARKER2	= 51;
	public const int PAGEMARKER3	= 52;
	public const int PAGETAG	= 53;
	public const int PARTNERFRAME1	= 54;
	public const int PARTNERFRAME2	= 55;
	public const int PARTNERFRAME3	= 56;
	public const int PARTNERFRAME4	= 57;
	public const int PARTNERFRAME5	= 58;
	/// <summary>
	/// PARTNERFRAMECOVER, at 59, sorts after PARTNERFRAME5 and before the PARTNERSELECT names, so
	/// the numbered frames stay contiguous at 54 to 58.
	/// </summary>
	public const int PARTNERFRAMECOVER	= 59;
	public const int PARTNERSELECTDESIGN01	= 60;
	public const int PARTNERSELECTDESIGN02	= 61;
	public const int PARTNERSELECTFONT	= 62;
	public const int PARTNERSELECTTAG01	= 63;
	public const int PARTNERSELECTTAG02	= 64;
	public const int PARTNERSELECTTAG03	= 65;
	public const int PARTNERSELECTTAG04	= 66;
	public const int PARTNERSELECTTAG05	= 67;
	public const int PARTNERSELECTTAG06	= 68;
	public const int PARTNERSELECTTAG07	= 69;
	public const int PARTNERSELECTTAG08	= 70;
	public const int PARTNERSELECTTAG09	= 71;
	public const int PARTNERSELECTTAGBASE	= 72;
	public const int RANGEICON_1	= 73;
	public const int RANGEICON_2	= 74;
	public const int RANGEICON_3	= 75;
	public const int RESERVE	= 76;
	public const int RESOURCE1	= 77;
	public const int RESOURCE2	= 78;
	public const int RESOURCE3	= 79;
	public const int RESOURCE4	= 80;
	/// <summary>
	/// SORTIEBUTTONEF sorts before SORTIEBUTTON_1 because E precedes the underscore in ordinal
	/// order, so it takes 81 and the numbered buttons start at 82.
	/// </summary>
	public const int SORTIEBUTTONEF	= 81;
	public const int SORTIEBUTTON_1	= 82;
	public const int SORTIEBUTTON_2	= 83;
	public const int SORTIEBUTTON_3	= 84;
	public const int SORTIEBUTTON_4	= 85;
	public const int STAMENFLAME01	= 86;
	public const int STAMENFLAME02	= 87;
	public const int STAMENFLAME03	= 88;
	public const int STAMENFLAME04	= 89;
	public const int STAMENFLAME05	= 90;
	public const int STAMENFLAME06	= 91;
	public const int STAMENFLAME07	= 92;
	public const int STAMENFLAME08	= 93;
	public const int STAMENFLAME09	= 94;
	public const int STAMENFLAME10	= 95;
	public const int STAMENFONT	= 96;
	public const int TEAM	= 97;
}
