/// <summary>
/// Declares IN and LOOP as 0 and 1, then a second run from LINE7 at 0 to ENEMYFONT at 24. The first
/// fourteen values of that run, up to ENEMYMARK at 13, match AeMissionMapTargetBoss.
/// </summary>
public class AeMissionMapTargetEnemy
{
	// /mission_map_target_enemy/
	public const int IN 						= 0;
	public const int LOOP 						= 1;
	
	// /mission_map_target_enemy/parts/loop/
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
	/// <summary>
	/// The LINEEF values are out of suffix order: LINEEF2 is 14, LINEEF1 15, LINEEF4 16 and LINEEF3
	/// 17.
	/// </summary>
	public const int LINEEF2					= 14;
	public const int LINEEF1					= 15;
	public const int LINEEF4					= 16;
	public const int LINEEF3					= 17;
	public const int TARGETPARTS1			=	18;
	public const int TARGETPARTS2			=	19;
	public const int TARGETPARTS3			=	20;
	/// <summary>
	/// TARGETPARTS6 to TARGETPARTS4 run 21 to 23, in descending suffix order.
	/// </summary>
	public const int TARGETPARTS6			=	21;
	public const int TARGETPARTS5			=	22;
	public const int TARGETPARTS4			=	23;
	public const int ENEMYFONT				=	24;

}
