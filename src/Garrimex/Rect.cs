namespace Garrimex
{
	/// <summary>
	/// 矩形 (X,Y が最小の角、W,H が幅と高さ)
	/// </summary>
	public struct Rect
	{
		public float X;
		public float Y;
		public float W;
		public float H;
	}
}	// namespace Garrimex
