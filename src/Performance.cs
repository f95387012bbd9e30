/*
 * Profiling hooks, each marked Conditional on PERFORMANCE_DEBUG, so the compiler drops calls to
 * them unless that symbol is defined; the bodies shown here are empty.
 */
using System.Diagnostics;
using UnityEngine;

public class Performance
{
	/// <summary>
	/// Start and End take a measurement name and a group that defaults to "None".
	/// </summary>
	[System.Diagnostics.ConditionalAttribute("PERFORMANCE_DEBUG")]
	static public void Start(string name, string group = "None")
	{
	}

	[System.Diagnostics.ConditionalAttribute("PERFORMANCE_DEBUG")]
	static public void End(string name, string group = "None")
	{
	}

	[System.Diagnostics.ConditionalAttribute("PERFORMANCE_DEBUG")]
	static public void DebugOn()
	{
	}

	[System.Diagnostics.ConditionalAttribute("PERFORMANCE_DEBUG")]
	static public void Init()
	{
	}

	[System.Diagnostics.ConditionalAttribute("PERFORMANCE_DEBUG")]
	static public void OnDestroy()
	{
	}
}
