/*
 * Names eight constants, 0 through 7; STATUSRESULT04 is inserted at 5, pushing STATUSRESULT02 and
 * 03 up by one.
 */
using UnityEngine;

public class AeGirlsPowerUpResult2 {
	public const int BG = 0;
	public const int BGBLACK = 1;
	public const int WHITELINE = 2;
	public const int STATUSRESULTTEXT = 3;
	public const int STATUSRESULT01 = 4;
	public const int STATUSRESULT04 = 5;
	public const int STATUSRESULT02 = 6;
	public const int STATUSRESULT03 = 7;
}
