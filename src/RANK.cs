//ランク

public enum RANK
{
	/// <summary>
	/// NONE is 0 here, so Rank1 is 1 and LENGTH is 9.
	/// </summary>
	NONE,

	Rank1,
	Rank2,
	Rank3,
	Rank4,
	Rank5,
	Rank6,
	Rank7,
	Rank8,

	LENGTH
};
