/*
 * Declares a single int constant, COMPASS, with the value 0.
 */
using UnityEngine;

public class AeObservationCompass {
	public const int COMPASS = 0;
}
