/// <summary>
/// Declares two runs that each restart at 0: IN and LOOP as 0 and 1, then nineteen values from
/// LINE7 at 0 to TARGETPARTS3 at 18. As a result, LOOP and LINE6 share the value 1.
/// </summary>
public class AeMissionMapTarget
{	
	// /mission_map_target/
	public const int IN					= 0;
	public const int LOOP						= 1;
	
	// /mission_map_target/parts/loop/
	public const int LINE7					= 0;
	/// <summary>
	/// LINEn equals 7 - n, so LINE1 is 6. SEARCHFONT1 to SEARCHFONT4 then ascend from 7.
	/// </summary>
	public const int LINE6					= 1;
	public const int LINE5					= 2;
	public const int LINE4					= 3;
	public const int LINE3					= 4;
	public const int LINE2					= 5;
	public const int LINE1					= 6;
	public const int SEARCHFONT1				= 7;
	public const int SEARCHFONT2				= 8;
	public const int SEARCHFONT3				= 9;
	public const int SEARCHFONT4				= 10;
	public const int POINTFONT					= 11;
	public const int LINEEF5					= 12;
	public const int LINEEF6					= 13;
	public const int LINEEF7					= 14;
	public const int LINEEF8					= 15;
	public const int TARGETPARTS1				= 16;
	public const int TARGETPARTS2				= 17;
	public const int TARGETPARTS3				= 18;

}
