//メカ種類	
public enum ROBOT_TYPE
{
	NONE		= -1,
	ATTACKER	= 0,
	SNIPER		,
	ELECTRONICWAR	,
	TANKER		,
	GENERAL		,
	/// <summary>
	/// LENGTH is 5, counting types from ATTACKER 0 to GENERAL 4.
	/// </summary>
	LENGTH		,
};
