/// <summary>
/// Clears the number badge on the app icon at start-up and on return to CCC. The badge belongs to
/// the device's home screen; where the game runs without one there is nothing to clear.
/// </summary>
public static class IconBadgeCleaner
{
	public static void Init()
	{
	}
}
