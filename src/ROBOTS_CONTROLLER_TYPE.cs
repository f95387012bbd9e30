//Anim_Controller種類	
public enum ROBOTS_CONTROLLER_TYPE
{
	NONE		= -1,
	ATK_AnimatorController		= 0,
	TNK_AnimatorController		,
	SCT_AnimatorController		,	
	SNP_AnimatorController		,
	SID_AnimatorController		,
	GXP_AnimatorController		,
	/// <summary>
	/// LENGTH is 6, counting the six controller values numbered from 0.
	/// </summary>
	LENGTH						,
};
