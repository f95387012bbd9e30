using UnityEngine;

/// <summary>
/// Layer indices 0 to 11. The circle order is 2, 3, 1, so the index cannot be worked out from the
/// circle number.
/// </summary>
public class AeEventListBase
{
	public const int GRADATIONB = 0; // GradationB
	public const int GRADATIONT = 1; // GradationT
	public const int CIRCLENULL = 2; // CircleNull
	public const int CIRCLE2 = 3; // Circle2
	public const int CIRCLE3 = 4; // Circle3
	public const int CIRCLE1 = 5; // Circle1
	public const int STARLOBBYMENUL = 6; // StarLobbyMenuL
	public const int STARLOBBYMENUR = 7; // StarLobbyMenuR
	public const int SCROLLBAR = 8; // scrollbar
	public const int SCROLLAREA = 9; // scrollArea
	public const int EVENTNONETEXT = 10; // EventNoneText
	public const int NOTHING = 11; // nothing
}
