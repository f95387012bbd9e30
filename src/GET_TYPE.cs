using UnityEngine;

/// <summary>
/// How a unit was obtained.
/// </summary>
public enum GET_TYPE {
	NONE = -1,
	GACHA,				// ガチャ
	DROP,				// ドロップ
	BOSSDROP,			// ボスドロップ
	EVENT,				// イベント
	LENGTH
}
