/// <summary>
/// Declares eight constants 0 to 7, with VRMISSION at 4 and VRMISSIONH at 5.
/// </summary>
public class AeMenu_Right
{
	public const int MENUFRAMECORNER2	= 0;
	public const int MENUFRAMECORNER3	= 1;
	public const int MENUFRAME3			= 2;
	public const int MENUFRAME2			= 3;
	public const int VRMISSION			= 4;
	public const int VRMISSIONH			= 5;
	public const int EVENTBUTTON		= 6;
	public const int SCENARIOBUTTON		= 7;
}
