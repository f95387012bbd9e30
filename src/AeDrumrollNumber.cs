/*
 * Seven integer constants, 0 through 6, numbered in the opposite order to each name's digit.
 */
using UnityEngine;

public class AeDrumrollNumber
{
	/// <summary>
	/// Each value equals 6 minus the name's digit, so DR_NUMBER2 is 4.
	/// </summary>
	public const int DR_NUMBER6 = 0; // DR_Number6
	public const int DR_NUMBER5 = 1; // DR_Number5
	public const int DR_NUMBER4 = 2; // DR_Number4
	public const int DR_NUMBER3 = 3; // DR_Number3
	public const int DR_NUMBER2 = 4; // DR_Number2
	public const int DR_NUMBER1 = 5; // DR_Number1
	public const int DR_NUMBER0 = 6; // DR_Number0
}
