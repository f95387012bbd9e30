/*
 * Two integer constants, 0 and 1, named by their trailing comments.
 */
using UnityEngine;

public class AeEvNameSet
{
	public const int GIRLSNAME = 0; // GirlsName
	public const int TYPENAME = 1; // TypeName
}
