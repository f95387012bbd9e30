/*
 * Debug-console hooks, each marked Conditional on SX_DEBUG, so the compiler drops calls to them
 * unless that symbol is defined; the bodies shown here are empty.
 */
using UnityEngine;
using System.Diagnostics;

public class DebugConsole : MonoBehaviour {
	[System.Diagnostics.ConditionalAttribute("SX_DEBUG")]
	static public void Set(string name, DebugOnGUI ongui, bool inwindow = true)
	{
	}
	[System.Diagnostics.ConditionalAttribute("SX_DEBUG")]
	static public void Clear(string name)
	{
	}
	[System.Diagnostics.ConditionalAttribute("SX_DEBUG")]
	static public void Create()
	{
	}
	[System.Diagnostics.ConditionalAttribute("SX_DEBUG")]
	static public void ClearAll()
	{
	}

	/// <summary>
	/// Callback shape passed to Set: takes no arguments and returns nothing.
	/// </summary>
	public delegate void DebugOnGUI();

}
