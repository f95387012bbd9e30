/*
 * Shutdown hook: releases AssetManager's files and tables, then closes any file Installer left
 * open.
 */
using UnityEngine;

public static class DataManager
{
	public static void Init()
	{
	}

	public static void OnDestroy()
	{
		AssetManager.OnDestroy();
		Installer.CloseFile();
	}
}
