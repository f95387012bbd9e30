/*
 * Declares 119 int constants numbered 0 to 118 in one run without gaps. Numbered families sit in
 * consecutive blocks, so their values follow from their number by a fixed offset. Some blocks
 * count up with the number and others count down. REWARDLISTBUTTON_PUSH comes last at 118, far
 * from REWARDLISTBUTTON at 56.
 */
using UnityEngine;

public class AeArenaTop
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int BACKBLACK = 0;
	public const int OPPONENTBUTTON = 1;
	public const int SORTIEBUTTONEF = 2;
	public const int UNREADYBP = 3;
	public const int UNREADYTEAM = 4;
	public const int UNREADYMISSION = 5;
	public const int AGGREGATEMARK = 6;
	public const int TERMMARK = 7;
	/// <summary>
	/// ARROWBn is 7 plus n and ARROWTn is 12 plus n, giving 8 to 12 and 13 to 17.
	/// </summary>
	public const int ARROWB1 = 8;
	public const int ARROWB2 = 9;
	public const int ARROWB3 = 10;
	public const int ARROWB4 = 11;
	public const int ARROWB5 = 12;
	public const int ARROWT1 = 13;
	public const int ARROWT2 = 14;
	public const int ARROWT3 = 15;
	public const int ARROWT4 = 16;
	public const int ARROWT5 = 17;
	public const int LEADERFLAME2 = 18;
	public const int LEADERFLAME1 = 19;
	public const int LEADERFONT = 20;
	/// <summary>
	/// STAMENFLAMEn is 20 plus n, from 21 for STAMENFLAME01 to 30 for STAMENFLAME10, with
	/// STAMENFONT next at 31.
	/// </summary>
	public const int STAMENFLAME01 = 21;
	public const int STAMENFLAME02 = 22;
	public const int STAMENFLAME03 = 23;
	public const int STAMENFLAME04 = 24;
	public const int STAMENFLAME05 = 25;
	public const int STAMENFLAME06 = 26;
	public const int STAMENFLAME07 = 27;
	public const int STAMENFLAME08 = 28;
	public const int STAMENFLAME09 = 29;
	public const int STAMENFLAME10 = 30;
	public const int STAMENFONT = 31;
	public const int TEAM = 32;
	/// <summary>
	/// PARTNERSELECTARROWLn is 32 plus n and PARTNERSELECTARROWRn is 35 plus n.
	/// </summary>
	public const int PARTNERSELECTARROWL1 = 33;
	public const int PARTNERSELECTARROWL2 = 34;
	public const int PARTNERSELECTARROWL3 = 35;
	public const int PARTNERSELECTARROWR1 = 36;
	public const int PARTNERSELECTARROWR2 = 37;
	public const int PARTNERSELECTARROWR3 = 38;
	public const int TEAMNAME = 39;
	public const int TEAMSWIPEAREA = 40;
	public const int BATTLELOGWINB = 41;
	public const int BATTLELOGWINC = 42;
	public const int BATTLELOGWINL = 43;
	/// <summary>
	/// R2 comes before R1 here, just as L2 comes before L1 in the VRBADGEWIN block below.
	/// </summary>
	public const int BATTLELOGWINR2 = 44;
	public const int BATTLELOGWINR1 = 45;
	public const int BATTLELOGWINT = 46;
	public const int VRBADGEWINB = 47;
	public const int VRBADGEWINC = 48;
	public const int VRBADGEWINL2 = 49;
	public const int VRBADGEWINL1 = 50;
	public const int VRBADGEWINR = 51;
	public const int VRBADGEWINT = 52;
	public const int DECOPARTS2 = 53;
	public const int DECOPARTS1 = 54;
	public const int TRADESHOPBUTTON = 55;
	public const int REWARDLISTBUTTON = 56;
	public const int BTNFONT2 = 57;
	public const int BTNFONT1 = 58;
	public const int DECOPARTS4 = 59;
	public const int DECOPARTS3 = 60;
	public const int LISTTITLE2 = 61;
	public const int LISTTITLE1 = 62;
	public const int ITEMICON = 63;
	public const int ARENABADGE = 64;
	public const int BATTLELOGAREA = 65;
	public const int SCROLLBAR = 66;
	public const int ARENABPFRAMER = 67;
	public const int ARENABPFRAMECR = 68;
	public const int ARENABPFRAMECL = 69;
	public const int ARENABPFRAMEL = 70;
	/// <summary>
	/// BPFRAMEn is 70 plus n and BPn is 75 plus n, so BPFRAME5 is 75 and BP1 is 76.
	/// </summary>
	public const int BPFRAME1 = 71;
	public const int BPFRAME2 = 72;
	public const int BPFRAME3 = 73;
	public const int BPFRAME4 = 74;
	public const int BPFRAME5 = 75;
	public const int BP1 = 76;
	public const int BP2 = 77;
	public const int BP3 = 78;
	public const int BP4 = 79;
	public const int BP5 = 80;
	public const int ARENABPFONTL = 81;
	public const int ARENABPFONTR = 82;
	public const int BPNUMBERW = 83;
	public const int BPNUMBERR = 84;
	public const int BPNUMBERB = 85;
	public const int BPREPAIRALL = 86;
	public const int BPREPAIRALLPLUS = 87;
	public const int BPREPAIR = 88;
	public const int BPREPAIRPLUS = 89;
	public const int BPREPAIRALLTEXT = 90;
	public const int BPREPAIRTEXT = 91;
	public const int BPREPAIRALLBUTTON = 92;
	public const int BPREPAIRBUTTON = 93;
	public const int BPREPAIRTIME = 94;
	/// <summary>
	/// RANKLINE counts down: RANKLINEn is 100 minus n, so RANKLINE5 is 95 and RANKLINE1 is 99.
	/// </summary>
	public const int RANKLINE5 = 95;
	public const int RANKLINE4 = 96;
	public const int RANKLINE3 = 97;
	public const int RANKLINE2 = 98;
	public const int RANKLINE1 = 99;
	public const int RATINGPOINT = 100;
	public const int RANK = 101;
	public const int LASTRANKINGBUTTON = 102;
	public const int RANKINGBUTTON = 103;
	public const int HELPBUTTON = 104;
	public const int RANKINGTIMELIMIT = 105;
	public const int RATINGPOINTTEXT = 106;
	public const int RANKTEXT = 107;
	public const int RANKINGFONT = 108;
	public const int TITLEBASE = 109;
	public const int TITLEFONT = 110;
	public const int HINTFONT = 111;
	/// <summary>
	/// HINTLINEn is likewise 117 minus n, from 112 for HINTLINE5 to 116 for HINTLINE1, with
	/// HINTTEXT at 117.
	/// </summary>
	public const int HINTLINE5 = 112;
	public const int HINTLINE4 = 113;
	public const int HINTLINE3 = 114;
	public const int HINTLINE2 = 115;
	public const int HINTLINE1 = 116;
	public const int HINTTEXT = 117;
	public const int REWARDLISTBUTTON_PUSH = 118;
}
