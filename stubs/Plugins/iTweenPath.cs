// Stand-in for the tween plug-in (iTween): a named path of nodes, found by name through GetPath.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> sPaths = new List<iTweenPath>();

	public string pathName = "";
	public int nodeCount;
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		if (!sPaths.Contains(this)) sPaths.Add(this);
	}

	void OnDisable()
	{
		sPaths.Remove(this);
	}

	/// <summary>Nodes of the enabled path with that name (case ignored), or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in sPaths)
		{
			if (string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return path.nodes.ToArray();
		}
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}
