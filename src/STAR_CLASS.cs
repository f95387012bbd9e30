//クラス種類
public enum STAR_CLASS
{
	NONE		=	-1,
	A_CLASS		=	0,
	S1_CLASS		,
	S2_CLASS		,
	S3_CLASS		,
	S4_CLASS		,
	T_CLASS			,
	L_CLASS			,
	H_CLASS			,
	/// <summary>
	/// LENGTH is 8, counting classes from A_CLASS 0 to H_CLASS 7.
	/// </summary>
	LENGTH			,
};
