// Stand-in for the device plug-in that clears the number badge on the app icon: there is no home screen here, so it clears nothing.
public static class IconBadgeCleaner
{
	public static void Init()
	{
	}
}
