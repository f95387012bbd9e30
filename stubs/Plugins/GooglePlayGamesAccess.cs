// Stand-in for the game-services sign-in and saved-game access: there is no such service here, so it never signs in.
using UnityEngine;

public static class GooglePlayGamesAccess
{
	/// <summary>The account data kept in the saved game.</summary>
	public class Data
	{
		public string UserID = string.Empty;
		public string TakeOverId = string.Empty;
	}

	public static bool IsBusy { get { return false; } }
	public static bool IsAuth { get { return false; } }
	public static bool IsError { get; private set; }
	public static string Email { get { return string.Empty; } }
	public static Data SaveData { get; } = new Data();

	public static void Init() { }
	public static void OnDestroy() { }
	public static void Logout() { }

	public static void Login()
	{
		Debug.Log("GooglePlayGamesAccess: sign-in is not available");
	}

	/// <summary>Not signed in, so saving fails.</summary>
	public static void Save() { IsError = true; }

	/// <summary>Not signed in, so loading fails.</summary>
	public static void Load() { IsError = true; }
}
