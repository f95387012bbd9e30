/*
 * Holds one tip as an ID and text pair; both fields default to null.
 */
using UnityEngine;

public struct TipsText
{
	public string ID;
	public string Text;
}
