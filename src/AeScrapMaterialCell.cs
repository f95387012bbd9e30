/*
 * Numbers three parts of one material cell, 0 to 2: an icon, a count frame and a text.
 */
using UnityEngine;

public class AeScrapMaterialCell{
	public const int		MATERIALICON				= 0;	// [素材アイコン]
	public const int		ICONCOUNTFRAME				= 1;	// 台地[数字外枠]
	public const int		MATERIAL					= 2;	// ボット名[テキスト]
}
