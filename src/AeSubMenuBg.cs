/*
 * Gives names to two background layers: BG2 is 0 and BG1 is 1.
 */
using UnityEngine;

public class AeSubMenuBg {

	public const int BG2 = 0;						// 背景2
	public const int BG1 = 1;						// 背景1
		
}
