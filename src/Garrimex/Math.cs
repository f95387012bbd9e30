namespace Garrimex
{
	/// <summary>
	/// 角度を short (65536 で1周、16384 で90度) で扱う三角関数
	/// </summary>
	public static class Math
	{
		const float RATE = (float)(System.Math.PI * 2.0 / 65536.0);

		public static float Sin(short angle)
		{
			return (float)System.Math.Sin(angle * RATE);
		}

		public static float Cos(short angle)
		{
			return (float)System.Math.Cos(angle * RATE);
		}
	}
}	// namespace Garrimex
