//部隊の配置

public enum FORMATION_ID
{
	/// <summary>
	/// One per TeamData.Unit slot; slot 0 is the flagship, so Length is 6.
	/// </summary>
	FLAGSHIP,
	UNIT1,
	UNIT2,
	UNIT3,
	UNIT4,
	UNIT5,

	Length,
}
