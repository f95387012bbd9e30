/// <summary>
/// Declares IN and LOOP as 0 and 1, and TARGETPARTS1 to TARGETPARTS3 as 0 to 2, so each group
/// restarts at 0.
/// </summary>
public class AeMissionMapTargetNothing
{
	// /mission_map_target_nothing/
	public const int IN							= 0;
	public const int LOOP						= 1;
	
	// /mission_map_target_nothing/parts/loop/
	public const int TARGETPARTS1			=	0;
	public const int TARGETPARTS2			=	1;
	public const int TARGETPARTS3			=	2;

}
