//試合の勝敗

public enum RESULT
{
	NONE = -1,

	S,
	A,
	B,
	C,
	D,
	E,

	/// <summary>
	/// S is 0 and E is 5, so LENGTH counts six grades.
	/// </summary>
	LENGTH,
}
