/// <summary>
/// Declares IN and LOOP as 0 and 1, then a second run from LINE7 at 0 to TARGETPARTS7NULL at 37, so
/// values repeat across the two groups. The first eleven values of the second run match
/// AeMissionMapTarget. From 11 on, the names and values diverge; for example, LINEEF5 is 14 here
/// and 12 there.
/// </summary>
public class AeMissionMapTargetBoss
{
	// /mission_map_target_boss/
	public const int IN							= 0;
	public const int LOOP						= 1;
	
	// /mission_map_target_boss/parts/loop/
	public const int LINE7						= 0;
	public const int LINE6						= 1;
	public const int LINE5						= 2;
	public const int LINE4						= 3;
	public const int LINE3						= 4;
	public const int LINE2						= 5;
	public const int LINE1						= 6;
	public const int SEARCHFONT1				= 7;
	public const int SEARCHFONT2				= 8;
	public const int SEARCHFONT3				= 9;
	public const int SEARCHFONT4				= 10;
	public const int LINERED1					= 11;
	public const int LINERED2					= 12;
	public const int ENEMYMARK					= 13;
	public const int LINEEF5					= 14;
	public const int LINEEF6					= 15;
	public const int LINEEF7					= 16;
	public const int LINEEF8					= 17;
	/// <summary>
	/// LINERED5 to LINERED3 (18 to 20) precede WARNINGFONT, and LINERED8 to LINERED6 (22 to 24)
	/// precede CAUTIONFONT. Within each triple the value falls as the suffix rises.
	/// </summary>
	public const int LINERED5					= 18;
	public const int LINERED4					= 19;
	public const int LINERED3					= 20;
	public const int WARNINGFONT				= 21;
	public const int LINERED8					= 22;
	public const int LINERED7					= 23;
	public const int LINERED6					= 24;
	public const int CAUTIONFONT				= 25;
	public const int TARGETPARTS1			=	26;
	public const int TARGETPARTS2			=	27;
	public const int TARGETPARTS3			=	28;
	/// <summary>
	/// TARGETPARTS7D to TARGETPARTS7A run 29 to 32, and TARGETPARTS6 to TARGETPARTS4 run 33 to 35.
	/// </summary>
	public const int TARGETPARTS7D			=	29;
	public const int TARGETPARTS7C			=	30;
	public const int TARGETPARTS7B			=	31;
	public const int TARGETPARTS7A			=	32;
	public const int TARGETPARTS6			=	33;
	public const int TARGETPARTS5			=	34;
	public const int TARGETPARTS4			=	35;
	public const int BOSSFONT				=	36;
	/// <summary>
	/// TARGETPARTS7NULL comes after BOSSFONT, at 37, rather than beside the other TARGETPARTS7
	/// values.
	/// </summary>
	public const int TARGETPARTS7NULL		=	37;

}
