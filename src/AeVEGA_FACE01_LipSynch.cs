/*
 * Numbers six LIPSYNCH constants from 0 to 5.
 */
using UnityEngine;

public class AeVEGA_FACE01_LipSynch {
	public const int LIPSYNCH01 = 0;
	public const int LIPSYNCH02 = 1;
	public const int LIPSYNCH03 = 2;
	public const int LIPSYNCH04 = 3;
	public const int LIPSYNCH05 = 4;
	public const int LIPSYNCH06 = 5;
	/// <summary>
	/// MOUTH restarts at 0 in reverse, so MOUTHn is 3 - n.
	/// </summary>
	public const int MOUTH03 = 0;
	public const int MOUTH02 = 1;
	public const int MOUTH01 = 2;
}
