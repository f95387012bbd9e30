/*
 * Names seven integer constants, 0 through 6; AeGirlsPowerUpResult2 numbers some of the same names
 * differently.
 */
using UnityEngine;

public class AeGirlsPowerUpResult1 {
	public const int BG = 0;
	public const int BGBLACK = 1;
	public const int WHITELINE = 2;
	public const int STATUSRESULTTEXT = 3;
	public const int STATUSRESULT01 = 4;
	public const int STATUSRESULT02 = 5;
	public const int STATUSRESULT03 = 6;
}
