using UnityEngine;

/// <summary>
/// System text row, keyed by ID.
/// </summary>
public struct DataSysText
{
	public string	ID;				// ID
	public string	Text;			// テキスト
}
