using UnityEngine;

/// <summary>
/// Kind of effect target: normal, buff or debuff.
/// </summary>
public enum GET_TARGET {
	NONE = -1,
	NORMAL,				// ノーマル
	BUFF,				// バフ
	DEBUFF,				// デバフ
	LENGTH
}
