/*
 * Declares sixty-six int constants, 0 to 65, in one unbroken run. The layout is that of
 * AeQuestsConfirm with its three button groups replaced by a single OK group of five values. As a
 * result, each later name sits ten lower than its counterpart there.
 */
using UnityEngine;

public class AeQuestsReport {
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
	/// The OK group takes 10 to 14 in the order R, C, L, FONT, then the button, the same order the
	/// button groups use in AeQuestsConfirm.
	/// </summary>
	public const int OKBTNR = 10;
	public const int OKBTNC = 11;
	public const int OKBTNL = 12;
	public const int OKBTNFONT = 13;
	public const int OKBTN = 14;
	/// <summary>
	/// PROGRESSFRAMER starts at 15, right after OKBTN; for example, PROGRESSBAR is 18 here and 28
	/// in AeQuestsConfirm.
	/// </summary>
	public const int PROGRESSFRAMER = 15;
	public const int PROGRESSFRAMEC = 16;
	public const int PROGRESSFRAMEL = 17;
	public const int PROGRESSBAR = 18;
	public const int QUESTSNOWNUM1 = 19;
	public const int QUESTSNOWNUM10 = 20;
	public const int QUESTSNOWNUM100 = 21;
	public const int QUESTSNOWNUM1000 = 22;
	public const int QUESTSNOWNUM10000 = 23;
	public const int QUESTSNUMSLASH = 24;
	public const int QUESTSMAXNUM1 = 25;
	public const int QUESTSMAXNUM10 = 26;
	public const int QUESTSMAXNUM100 = 27;
	public const int QUESTSMAXNUM1000 = 28;
	public const int QUESTSMAXNUM10000 = 29;
	public const int PROGRESSBELTR = 30;
	public const int PROGRESSBELTC = 31;
	public const int PROGRESSBELTL = 32;
	public const int PROGRESS = 33;
	/// <summary>
	/// Frames and icons alternate from 4 down to 1, so ITEMICONFRAME1 is 40 and ITEMICON1 is 41.
	/// </summary>
	public const int ITEMICONFRAME4 = 34;
	public const int ITEMICON4 = 35;
	public const int ITEMICONFRAME3 = 36;
	public const int ITEMICON3 = 37;
	public const int ITEMICONFRAME2 = 38;
	public const int ITEMICON2 = 39;
	public const int ITEMICONFRAME1 = 40;
	public const int ITEMICON1 = 41;
	public const int REWARDBELTR2 = 42;
	public const int REWARDBELTC2 = 43;
	public const int REWARDBELTL2 = 44;
	public const int REWARDFONTSPECIAL = 45;
	public const int REWARDBELTR = 46;
	public const int REWARDBELTC = 47;
	public const int REWARDBELTL = 48;
	public const int REWARDFONTBASIC = 49;
	public const int BASICREWARD4 = 50;
	public const int BASICREWARD3 = 51;
	public const int BASICREWARD2 = 52;
	public const int BASICREWARD1 = 53;
	public const int CAUTION = 54;
	public const int CONFIRM = 55;
	/// <summary>
	/// REWARDCOUNT values rise while their numbers fall, 56 for 4 and 59 for 1, and SPECIALREWARD
	/// follows at 60.
	/// </summary>
	public const int REWARDCOUNT4 = 56;
	public const int REWARDCOUNT3 = 57;
	public const int REWARDCOUNT2 = 58;
	public const int REWARDCOUNT1 = 59;
	public const int SPECIALREWARD = 60;
	public const int BASICREWARDNUM4 = 61;
	public const int BASICREWARDNUM1 = 62;
	public const int BASICREWARDNUM2 = 63;
	public const int BASICREWARDNUM3 = 64;
	public const int QUESTSNAME = 65;
}
