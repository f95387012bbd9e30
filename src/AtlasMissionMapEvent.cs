/*
 * Names ten integer constants, 0 to 9, in sorted name order; MISMAPEVEEF1 to MISMAPEVEEF4 come
 * before the two MISMAPEVENTBASE names because E sorts before N.
 */
using UnityEngine;

public class AtlasMissionMapEvent
{
	public const int BLACKBACK					= 0;
	public const int MISMAPEVEEF1				= 1;
	public const int MISMAPEVEEF2				= 2;
	public const int MISMAPEVEEF3				= 3;
	public const int MISMAPEVEEF4				= 4;
	public const int MISMAPEVENTBASE1			= 5;
	public const int MISMAPEVENTBASE2			= 6;
	public const int PARTICLE01					= 7;
	public const int PARTICLE02					= 8;
	public const int WHITE						= 9;
}
