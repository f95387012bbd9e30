using UnityEngine;

/// <summary>
/// Same values as AeCut In_Enemy: animation numbers from 0 to 2 and a single GIRLSPOS layer at 0.
/// </summary>
public class AeCutIn_Girls
{
	public const int IN = 0; // イン
	public const int LOOP = 1; // ループ
	public const int OUT = 2; // アウト

	public const int GIRLSPOS = 0; // GIRLSPOS
}
