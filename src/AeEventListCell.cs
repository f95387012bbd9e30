using UnityEngine;

/// <summary>
/// Seven layer indices from 0 to 6, with BLACK first.
/// </summary>
public class AeEventListCell
{
	public const int BLACK = 0; // BLACK
	public const int FRAME1 = 1; // Frame1
	public const int FRAME2 = 2; // Frame2
	public const int FRAME3 = 3; // Frame3
	public const int FRAME4 = 4; // Frame4
	public const int EVENTBANNER = 5; // EventBanner
	public const int EVENTLIMIT = 6; // EventLimit
}
