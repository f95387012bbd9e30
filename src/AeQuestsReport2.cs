/*
 * Declares forty-nine int constants, 0 to 48, with no gaps. It relates to AeQuestsReport the way
 * AeQuestsConfirm2 relates to AeQuestsConfirm. The two are identical through PROGRESS at 33. This
 * class then has no item icons, second reward belt, reward counts or special reward.
 */
using UnityEngine;

public class AeQuestsReport2 {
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
	public const int OKBTNR = 10;
	public const int OKBTNC = 11;
	public const int OKBTNL = 12;
	public const int OKBTNFONT = 13;
	public const int OKBTN = 14;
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
	/// REWARDBELTR is 34 here and 46 in AeQuestsReport, a shift of twelve from the icon and second
	/// belt entries left out.
	/// </summary>
	public const int REWARDBELTR = 34;
	public const int REWARDBELTC = 35;
	public const int REWARDBELTL = 36;
	public const int REWARDFONTBASIC = 37;
	public const int BASICREWARD4 = 38;
	public const int BASICREWARD3 = 39;
	public const int BASICREWARD2 = 40;
	public const int BASICREWARD1 = 41;
	public const int CAUTION = 42;
	public const int CONFIRM = 43;
	/// <summary>
	/// BASICREWARDNUM4 is 44 here against 61 in AeQuestsReport, seventeen lower; every value here
	/// is also ten below the same name in AeQuestsConfirm2, for example QUESTSNAME 48 against 58.
	/// </summary>
	public const int BASICREWARDNUM4 = 44;
	public const int BASICREWARDNUM1 = 45;
	public const int BASICREWARDNUM2 = 46;
	public const int BASICREWARDNUM3 = 47;
	public const int QUESTSNAME = 48;
}
