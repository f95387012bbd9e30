/*
 * Declares fifty-nine int constants, 0 to 58, with no gaps. It matches AeQuestsConfirm up to
 * PROGRESS at 43, then leaves out the item icons, the second reward belt, the reward counts and
 * the special reward. Every shared name after PROGRESS is therefore lower here.
 */
using UnityEngine;

public class AeQuestsConfirm2 {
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
	/// REWARDBELTR is 44 here against 56 in AeQuestsConfirm, because the eight item icon values and
	/// the four second belt values are left out, a shift of twelve.
	/// </summary>
	public const int REWARDBELTR = 44;
	public const int REWARDBELTC = 45;
	public const int REWARDBELTL = 46;
	public const int REWARDFONTBASIC = 47;
	public const int BASICREWARD4 = 48;
	public const int BASICREWARD3 = 49;
	public const int BASICREWARD2 = 50;
	public const int BASICREWARD1 = 51;
	public const int CAUTION = 52;
	public const int CONFIRM = 53;
	/// <summary>
	/// The shift grows to seventeen here, since the four REWARDCOUNT values and SPECIALREWARD are
	/// also left out; BASICREWARDNUM4 is 54 against 71, and QUESTSNAME is 58 against 75.
	/// </summary>
	public const int BASICREWARDNUM4 = 54;
	public const int BASICREWARDNUM1 = 55;
	public const int BASICREWARDNUM2 = 56;
	public const int BASICREWARDNUM3 = 57;
	public const int QUESTSNAME = 58;
}
