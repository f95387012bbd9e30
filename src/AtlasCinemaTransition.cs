/*
 * Gives the integers 0 and 1 names as public compile-time constants.
 */
using System;

public class AtlasCinemaTransition
{
	public const Int32 CINEMATRANSITION01 = 0;
	public const Int32 CINEMATRANSITION02 = 1;
}
