/*
 * Value record pairing a four-component point with a type string.
 */
using UnityEngine;

public struct FieldObject
{
	public Vector4 point;
	public string type;
}
