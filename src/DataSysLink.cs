using UnityEngine;

/// <summary>
/// External link row, keyed by ID.
/// </summary>
public struct DataSysLink
{
	public string	ID;				// ID
	public string	Url;			// URL
}
