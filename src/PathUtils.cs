/*
 * Helpers that strip an extension from a path and test whether an asset list holds a name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class PathUtils
{
	public static string GetPathWithoutExtension(string path)
	{
		var ext = Path.GetExtension(path);
		if (string.IsNullOrEmpty(ext)) return path;

		// Replace removes every occurrence of the extension, so "a.b/c.b" becomes "a/c".
		return path.Replace(ext, string.Empty);
	}

	public static bool CheckExistAsset(int data, string path)
	{
		return Array.Exists(AssetManager.GetItemList(data), (a) => {
			return a.name == path;
		});
	}
}
