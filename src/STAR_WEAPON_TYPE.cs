//武器	
public enum STAR_WEAPON_TYPE
{
	/// <summary>
	/// NONE is -1 so SW_SLASH is 0 and LENGTH is 13.
	/// </summary>
	NONE	=	-1,
	SW_SLASH	    ,	//	スラッシュ　
	SW_SLASH_RUSH	,	//	スラッシュラッシュ　
	SW_SLASH_BLADE	,	//	スラッシュブレード　
	SW_CHARGE	    ,	//	チャージバスター　
	SW_VOLLEY	    ,	//	ボレーショット　
	SW_RAILGUN	    ,	//	レールガン　
	SW_BEAM		    ,	//	ザ・ビーム　
	SW_HOMING_LASER	,	//	ホーミングレーザー　
	SW_MULTI_MISSILE,	//	マルチミサイル　
	SW_GUARD	    ,	//	ガードエンド　
	SW_ENHANCE	    ,
	SW_BIT		    ,
	SW_HACK		    ,
	LENGTH		    , 
};
