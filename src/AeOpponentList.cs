/*
 * Declares seventeen int constants from 0 to 16 without gaps, ending with NOTHING.
 */
using UnityEngine;

public class AeOpponentList
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int BASEWINB = 0;
	public const int BASEWINBL = 1;
	public const int BASEWINL = 2;
	public const int BASEWINTL = 3;
	public const int BASEWINC = 4;
	public const int BASEWINBR = 5;
	public const int BASEWINR = 6;
	public const int BASEWINTR = 7;
	public const int BASEWINT = 8;
	public const int BASECOLOR = 9;
	/// <summary>
	/// BASEPATTERN1_k counts down as 14 minus k, so BASEPATTERN1_4 is 10 and BASEPATTERN1_1 is 13.
	/// The nine BASEWIN values before them use 0 to 8, and BASECOLOR is 9.
	/// </summary>
	public const int BASEPATTERN1_4 = 10;
	public const int BASEPATTERN1_3 = 11;
	public const int BASEPATTERN1_2 = 12;
	public const int BASEPATTERN1_1 = 13;
	public const int LISTAREA = 14;
	public const int SCROLLBAR = 15;
	public const int NOTHING = 16;
}
