/*
 * Declares eight int constants from 0 to 7 in two blocks of four, with group 2 first. USERLVUP2_k
 * is 3 minus k and USERLVUP1_k is 7 minus k, so USERLVUP1_1 is 6.
 */
using UnityEngine;

public class AeArenaResultUserRankUp
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int USERLVUP2_3 = 0;
	public const int USERLVUP2_2 = 1;
	public const int USERLVUP2_1 = 2;
	public const int USERRANKUPFONT2 = 3;
	public const int USERLVUP1_3 = 4;
	public const int USERLVUP1_2 = 5;
	public const int USERLVUP1_1 = 6;
	public const int USERRANKUPFONT1 = 7;
}
