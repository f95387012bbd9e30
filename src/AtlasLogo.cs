/*
 * Names five integer constants, 0 to 4, numbered in the character-code order of their names.
 */
using UnityEngine;

public class AtlasLogo
{
	public const int BLACK						= 0;
	public const int LOGOAERIA					= 1;
	public const int LOGOKG1					= 2;
	public const int LOGOKG2					= 3;
	public const int LOGOKG3					= 4;
}
