/*
 * Declares thirteen integer constants valued 0 through 12, dense and in ordinal name order;
 * REMAINDERFONT follows REMAINDER1 and REMAINDER2 because digits sort before letters.
 */
using UnityEngine;

public class AtlasStargazerList {
	public const int BACKBLACK	= 0;
	public const int EVENTBTN	= 1;
	public const int FRAME	= 2;
	public const int LISTFRAME4	= 3;
	public const int LISTFRAME5	= 4;
	public const int REMAINDER1	= 5;
	public const int REMAINDER2	= 6;
	public const int REMAINDERFONT	= 7;
	public const int RESETBTN1	= 8;
	public const int RESETBTN2	= 9;
	public const int TITLE	= 10;
	public const int TITLEOBI1	= 11;
	public const int TITLEOBI2	= 12;
}
