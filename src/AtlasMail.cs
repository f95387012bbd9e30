/*
 * Names 33 integer constants, 0 to 32, numbered in the character-code order of their names, with
 * no methods or state. Several names also occur in other classes with different values; MBBTN_O1,
 * for example, is 22 here but 4 in AtlasMessageBox. So a value is only meaningful together with
 * the class it came from, and mixing classes picks a different name.
 */
using UnityEngine;

public class AtlasMail
{
	public const int ALLGETBTN1					= 0;
	public const int ALLGETBTN2					= 1;
	public const int BLACK						= 2;
	public const int ICONFRAME					= 3;
	public const int LISTNEWMARK1				= 4;
	public const int MAILBALLOON1				= 5;
	public const int MAILBALLOON2				= 6;
	public const int MAILBALLOON3				= 7;
	public const int MAILBASE1					= 8;
	public const int MAILBASE2					= 9;
	public const int MAILBASE3					= 10;
	public const int MAILBASE4					= 11;
	public const int MAILBASE5					= 12;
	public const int MAILBOXBASE1				= 13;
	public const int MAILBOXBASE2				= 14;
	public const int MAILBOXBASE3				= 15;
	public const int MAILBOXBASE4				= 16;
	public const int MAILBOXBASE5				= 17;
	public const int MAILBOXCELL1				= 18;
	public const int MAILBOXCELL2				= 19;
	public const int MAILPRESENTICON1			= 20;
	public const int MAILPRESENTICON2			= 21;
	public const int MBBTN_O1					= 22;
	public const int MBBTN_O2					= 23;
	public const int MBLINE						= 24;
	public const int MBWIN1						= 25;
	public const int MBWIN2						= 26;
	public const int MBWIN3						= 27;
	public const int MBWIN4						= 28;
	public const int READBTN1					= 29;
	public const int READBTN2					= 30;
	public const int UNREADBTN1					= 31;
	public const int UNREADBTN2					= 32;
}
