/*
 * Holds four corner points, used as quad vertices or as UVs, and tests whether a point lies inside
 * the quad.
 */
namespace Garrimex
{
	/// <summary>
	/// 4頂点の座標 (x0,y0)～(x3,y3)。四角形は左上から時計回り、またはUVの4座標
	/// </summary>
	public struct Position4
	{
		public float X0, Y0, X1, Y1, X2, Y2, X3, Y3;

		/// <summary>
		/// UVの初期値 (0,0) (1,0) (1,1) (0,1)
		/// </summary>
		public static readonly Position4 INIT = new Position4(0f, 0f, 1f, 0f, 1f, 1f, 0f, 1f);

		/// <summary>
		/// 矩形 (x0,y0)～(x1,y1) の4隅
		/// </summary>
		public Position4(float x0, float y0, float x1, float y1)
			: this(x0, y0, x1, y0, x1, y1, x0, y1)
		{
		}

		public Position4(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
		{
			X0 = x0; Y0 = y0;
			X1 = x1; Y1 = y1;
			X2 = x2; Y2 = y2;
			X3 = x3; Y3 = y3;
		}

		/// <summary>
		/// 点が四角形の内側にあるか。辺ごとの外積の符号が全て同じなら内側 (反転して頂点の回りが逆でも判定できる)
		/// </summary>
		public bool CheckHit(float x, float y)
		{
			float c0 = (X1 - X0) * (y - Y0) - (Y1 - Y0) * (x - X0);
			float c1 = (X2 - X1) * (y - Y1) - (Y2 - Y1) * (x - X1);
			float c2 = (X3 - X2) * (y - Y2) - (Y3 - Y2) * (x - X2);
			float c3 = (X0 - X3) * (y - Y3) - (Y0 - Y3) * (x - X3);
			// Each c is the cross product of one edge with the vector to the point; all four
			// sharing a sign means inside for either winding, and a zero counts, so points on an
			// edge hit.
			return (c0 >= 0 && c1 >= 0 && c2 >= 0 && c3 >= 0) || (c0 <= 0 && c1 <= 0 && c2 <= 0 && c3 <= 0);
		}
	}
}	// namespace Garrimex
