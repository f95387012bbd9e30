/// <summary>
/// Declares two runs of constants, each headed by a path comment and each starting at 0: IN, LOOP
/// and OUT as 0 to 2, and a second group from BLACK at 0 to WHITE at 23. Because the runs overlap,
/// IN and BLACK are both 0, so a bare value does not show which group it belongs to.
/// </summary>
public class AeMissionMapEvent
{
	// /mission_map_event/
	public const int IN					= 0;
	public const int LOOP				= 1;
	public const int OUT				= 2;
	
	// /mission_map_event/base/
	public const int BLACK				= 0;
	public const int GIRLSFULL			= 1;
	public const int LIGHTEF1_4			= 2;
	public const int LIGHTEF1_3			= 3;
	public const int LIGHTEF1_2			= 4;
	public const int LIGHTEF1_1			= 5;
	public const int CIRCLEEF6			= 6;
	public const int CIRCLEEF5			= 7;
	public const int CIRCLEEF4			= 8;
	public const int CIRCLEEF3			= 9;
	public const int CIRCLEEF2			= 10;
	public const int CIRCLEEF1_4		= 11;
	public const int CIRCLEEF1_3		= 12;
	public const int CIRCLEEF1_2		= 13;
	public const int CIRCLEEF1_1		= 14;
	public const int PARTICLE02_3		= 15;
	public const int PARTICLE02_2		= 16;
	public const int PARTICLE02_1		= 17;
	public const int PARTICLE01			= 18;
	public const int BASE3				= 19;
	public const int BASE2				= 20;
	public const int BASE1				= 21;
	
	/// <summary>
	/// GIRLSNAME and WHITE continue the base group's numbering after BASE1 at 21.
	/// </summary>
	public const int GIRLSNAME		= 22;
	public const int WHITE		= 23;

}
