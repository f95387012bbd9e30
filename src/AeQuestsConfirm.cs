/*
 * Declares seventy-six int constants, 0 to 75, in one gap-free sequence. Its first 44 names and
 * values, BLACK through PROGRESS, match AeQuestsConfirm2 exactly. After that this class adds item
 * icon, second reward belt, special reward and reward count entries, which pushes every later
 * shared name higher than in AeQuestsConfirm2.
 */
using UnityEngine;

public class AeQuestsConfirm {
	public const int BLACK = 0;
	public const int BASE_RB = 1;
	public const int BASE_R = 2;
	public const int BASE_RT = 3;
	public const int BASE_B = 4;
	public const int BASE_C = 5;
	public const int BASE_T = 6;
	public const int BASE_LB = 7;
	public const int BASE_L = 8;
	public const int BASE_LT = 9;
	/// <summary>
	/// The YES, NO and CLOSE groups each take five values in the order R, C, L, FONT, then the
	/// button itself, so NOBTN is YESBTN plus 5 and CLOSEBTN is YESBTN plus 10.
	/// </summary>
	public const int YESBTNR = 10;
	public const int YESBTNC = 11;
	public const int YESBTNL = 12;
	public const int YESBTNFONT = 13;
	public const int YESBTN = 14;
	public const int NOBTNR = 15;
	public const int NOBTNC = 16;
	public const int NOBTNL = 17;
	public const int NOBTNFONT = 18;
	public const int NOBTN = 19;
	public const int CLOSEBTNR = 20;
	public const int CLOSEBTNC = 21;
	public const int CLOSEBTNL = 22;
	public const int CLOSEBTNFONT = 23;
	public const int CLOSEBTN = 24;
	/// <summary>
	/// From PROGRESSFRAMER on, every name here is ten higher than the same name in AeQuestsReport,
	/// because that class has one five-value button group where this one has three; for example
	/// QUESTSNAME is 75 here and 65 there.
	/// </summary>
	public const int PROGRESSFRAMER = 25;
	public const int PROGRESSFRAMEC = 26;
	public const int PROGRESSFRAMEL = 27;
	public const int PROGRESSBAR = 28;
	public const int QUESTSNOWNUM1 = 29;
	public const int QUESTSNOWNUM10 = 30;
	public const int QUESTSNOWNUM100 = 31;
	public const int QUESTSNOWNUM1000 = 32;
	public const int QUESTSNOWNUM10000 = 33;
	public const int QUESTSNUMSLASH = 34;
	public const int QUESTSMAXNUM1 = 35;
	public const int QUESTSMAXNUM10 = 36;
	public const int QUESTSMAXNUM100 = 37;
	public const int QUESTSMAXNUM1000 = 38;
	public const int QUESTSMAXNUM10000 = 39;
	public const int PROGRESSBELTR = 40;
	public const int PROGRESSBELTC = 41;
	public const int PROGRESSBELTL = 42;
	public const int PROGRESS = 43;
	/// <summary>
	/// Item icon frames and icons alternate and count down from 4 to 1, so each ITEMICONn is
	/// ITEMICONFRAMEn plus 1.
	/// </summary>
	public const int ITEMICONFRAME4 = 44;
	public const int ITEMICON4 = 45;
	public const int ITEMICONFRAME3 = 46;
	public const int ITEMICON3 = 47;
	public const int ITEMICONFRAME2 = 48;
	public const int ITEMICON2 = 49;
	public const int ITEMICONFRAME1 = 50;
	public const int ITEMICON1 = 51;
	public const int REWARDBELTR2 = 52;
	public const int REWARDBELTC2 = 53;
	public const int REWARDBELTL2 = 54;
	public const int REWARDFONTSPECIAL = 55;
	public const int REWARDBELTR = 56;
	public const int REWARDBELTC = 57;
	public const int REWARDBELTL = 58;
	public const int REWARDFONTBASIC = 59;
	public const int BASICREWARD4 = 60;
	public const int BASICREWARD3 = 61;
	public const int BASICREWARD2 = 62;
	public const int BASICREWARD1 = 63;
	public const int CAUTION = 64;
	public const int CONFIRM = 65;
	/// <summary>
	/// The REWARDCOUNT and SPECIALREWARD values appear here and in AeQuestsReport but not in
	/// AeQuestsConfirm2, which is part of why BASICREWARDNUM4 is 71 here but 54 there.
	/// </summary>
	public const int REWARDCOUNT4 = 66;
	public const int REWARDCOUNT3 = 67;
	public const int REWARDCOUNT2 = 68;
	public const int REWARDCOUNT1 = 69;
	public const int SPECIALREWARD = 70;
	public const int BASICREWARDNUM4 = 71;
	public const int BASICREWARDNUM1 = 72;
	public const int BASICREWARDNUM2 = 73;
	public const int BASICREWARDNUM3 = 74;
	public const int QUESTSNAME = 75;
}
