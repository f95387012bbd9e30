/*
 * Names 13 integer constants, 0 to 12, in sorted name order: three CHOICESBASE values, then five
 * MESSAGEWINDOW values from 3 to 7, then five TUTORIALSYSWIN values from 8 to 12.
 */
using UnityEngine;

public class AtlasMessageWindow
{
	public const int CHOICESBASE1				= 0;
	public const int CHOICESBASE2				= 1;
	public const int CHOICESBASE3				= 2;
	public const int MESSAGEWINDOWBASE1			= 3;
	public const int MESSAGEWINDOWBASE2			= 4;
	public const int MESSAGEWINDOWICON			= 5;
	public const int MESSAGEWINDOWNAMEPLATE1	= 6;
	public const int MESSAGEWINDOWNAMEPLATE2	= 7;
	public const int TUTORIALSYSWIN1			= 8;
	public const int TUTORIALSYSWIN2			= 9;
	public const int TUTORIALSYSWIN3			= 10;
	public const int TUTORIALSYSWIN4			= 11;
	public const int TUTORIALSYSWIN5			= 12;
}
