/*
 * Gives the integers 0 through 3 names as public compile-time constants.
 */
using System;

public class AtlasCCCLog
{
	public const Int32 CCCLOGCELL1 = 0;
	public const Int32 CCCLOGCELL2 = 1;
	public const Int32 CCCLOGCELL3 = 2;
	public const Int32 CCCLOGTITLE = 3;
}
