using UnityEngine;

/// <summary>
/// Animation numbers from 0 to 2 and one layer index. GIRLSPOS is 0, the same value as IN, but it
/// is in the layer set.
/// </summary>
public class AeCutIn_Enemy
{
	public const int IN = 0; // イン
	public const int LOOP = 1; // ループ
	public const int OUT = 2; // アウト

	public const int GIRLSPOS = 0; // GIRLSPOS
}
