using UnityEngine;

/// <summary>
/// MAIN, SUB and DOUBLE are 0 to 2, so LENGTH is 3.
/// </summary>
public enum WEAPON_TYPE
{
	NONE = -1,
	
	MAIN, 	// 主兵装
	SUB,	// 補助兵装	
	DOUBLE,	// 支援兵装
	
	LENGTH
}
