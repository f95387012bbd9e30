/*
 * Global error flag for network loading. Loaders call Set and then wait in their error state until
 * Retry clears the flag, after which they send their request again.
 */
using UnityEngine;


public static class ServerError
{
	public static bool Active
	{
		get;
		private set;
	}

	public static string Code
	{
		get;
		private set;
	}

	/// <summary>
	/// エラー発生
	/// </summary>
	public static void Set( string code )
	{
		Active = true;
		Code = code;
	}

	/// <summary>
	/// リトライ
	/// </summary>
	public static void Retry()
	{
		Active = false;
		Code = null;
	}

	// 起動時に一度だけ
	static ServerError()
	{
		Active = false;
		Code = null;
	}
}
