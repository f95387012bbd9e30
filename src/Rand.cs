//乱数

public static class Rand
{
	/// <summary>
	/// Both ends are included, so Get(0, 99) gives one of 100 values.
	/// </summary>
	public static int Get( int min, int max )
	{
		return UnityEngine.Random.Range( min, max + 1 );
	}
}
