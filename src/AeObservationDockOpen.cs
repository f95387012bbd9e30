/*
 * Declares twelve int constants numbered 0 to 11 with no gaps; the DRAFT names jump from DRAFT3 to
 * DRAFT7 while their values stay consecutive.
 */
using UnityEngine;

public class AeObservationDockOpen {
	public const int BG = 0;
	public const int BGBLACK = 1;
	public const int DRAFT1 = 2;
	public const int DRAFT2 = 3;
	public const int DRAFT3 = 4;
	public const int DRAFT7 = 5;
	public const int ROCK01 = 6;
	public const int ROCK02 = 7;
	public const int ROCK03 = 8;
	public const int OPENTEXT1 = 9;
	public const int OPENTEXT2 = 10;
	public const int WHITE = 11;

}
