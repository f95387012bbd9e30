/*
 * Value record tying a field identifier to a background identifier and two option strings.
 */
using UnityEngine;

public struct FieldData
{
	public string FieldId;
	public string BgId;
	public string opt1;
	public string opt2;
}
