/// <summary>
/// Enumerates makers from ZEUS at 0 to UNKNOWN at 3, so LENGTH is 4.
/// </summary>
public enum GG_MAKER {
	NONE = -1,
	ZEUS = 0,
	CPI,
	AMATSU,
	UNKNOWN,
	LENGTH
}
