/*
 * Declares thirty-seven int constants numbered 0 to 36 with no gaps, covering cell, progress,
 * quest count, reward and label names.
 */
using UnityEngine;

public class AeQuestsCell {
	public const int INFOBTN = 0;
	public const int QUESTSCELLR = 1;
	public const int QUESTSCELLC = 2;
	public const int QUESTSCELLL = 3;
	public const int QUESTSICON = 4;
	public const int QUESTSCLEARICON = 5;
	public const int PROGRESSFRAMER = 6;
	public const int PROGRESSFRAMEC = 7;
	public const int PROGRESSFRAMEL = 8;
	public const int PROGRESSBAR = 9;
	/// <summary>
	/// Each digit group rises with place value, so the constant for place 10^p is the ones constant
	/// plus p; for the hundreds of the current count that is 10 + 2 = 12, QUESTSNOWNUM100.
	/// </summary>
	public const int QUESTSNOWNUM1 = 10;
	public const int QUESTSNOWNUM10 = 11;
	public const int QUESTSNOWNUM100 = 12;
	public const int QUESTSNOWNUM1000 = 13;
	public const int QUESTSNOWNUM10000 = 14;
	public const int QUESTSNUMSLASH = 15;
	public const int QUESTSMAXNUM1 = 16;
	public const int QUESTSMAXNUM10 = 17;
	public const int QUESTSMAXNUM100 = 18;
	public const int QUESTSMAXNUM1000 = 19;
	public const int QUESTSMAXNUM10000 = 20;
	public const int QUESTSTYPE = 21;
	/// <summary>
	/// BASICREWARD4 to BASICREWARD1 take 22 to 25, but the BASICREWARDNUM set below runs 4, 1, 2,
	/// 3, so no fixed offset maps one to the other: reward 1 is 25 and its number 31, reward 4 is
	/// 22 and its number 30.
	/// </summary>
	public const int BASICREWARD4 = 22;
	public const int BASICREWARD3 = 23;
	public const int BASICREWARD2 = 24;
	public const int BASICREWARD1 = 25;
	public const int NEWMARK = 26;
	public const int ITEMICONFRAME = 27;
	public const int ITEMICON = 28;
	public const int PROGRESS = 29;
	public const int BASICREWARDNUM4 = 30;
	public const int BASICREWARDNUM1 = 31;
	public const int BASICREWARDNUM2 = 32;
	public const int BASICREWARDNUM3 = 33;
	public const int QUESTSNAME = 34;
	public const int LIMIT = 35;
}
