using UnityEngine;

/// <summary>
/// Progress flag state; the values run in the order disabled, enabled, cleared, ended.
/// </summary>
public enum FG_STATE {
	NONE = -1,
	DISABLE,		// 無効
	ENABLE,			// 有効
	CLEAR,			// クリアー
	END,			// 終了
	LENGTH
}
