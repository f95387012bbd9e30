/*
 * Declares one int constant, FONT, with the value 0.
 */
using UnityEngine;

public class AeReturnEarthText {
	public const int FONT = 0;
}
