/*
 * Queues textured quads by filling pooled DrawSprite records. Every Disp overload ends in one of
 * two methods that take a record from GetDrawObject, copy texture, corners, UVs, colour and
 * material into it and pass it to Disp; Draw later emits its four vertices with GL. Init must run
 * before the first Disp, and Update rewinds the pool each frame.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// テクスチャの四角形描画
	/// </summary>
	public class Sprite
	{
		/// <summary>
		/// スプライトの情報
		/// </summary>
		private class DrawSprite : DrawObject
		{
			/// <summary>
			/// The records form a singly linked list that only grows; those past use_ are spares
			/// kept from earlier frames.
			/// </summary>
			public DrawSprite Link = null;

			private Texture tex_a_;
			private Position4 pos_;
			private Position4 uv_;
			private ColorEx col_;
			private Material mat_;
			private int pass_;

			public void Set(Texture tex, Texture tex_a, ref Position4 pos, ref Position4 uv, ColorEx col, Attribute attr)
			{
				Tex = tex;
				tex_a_ = tex_a;
				pos_ = pos;
				uv_ = uv;
				col_ = col;
				// attr is cast to an index into Graphic.MatTable, so it picks the material.
				mat_ = Graphic.MatTable[(int)attr];
				// AddPass selects the variant for masks and depth tests at the time of the call.
				pass_ = Graphic.AddPass;
			}

			public override void Draw()
			{
				SetMaterial(mat_, Tex, tex_a_, pass_);

				GL.Color(col_);
				// Corners go out in stored order 0 to 3, so the Position4 order sets the quad's
				// winding.
				GL.TexCoord2(uv_.X0, uv_.Y0);
				GL.Vertex3(pos_.X0, pos_.Y0, 0.0f);
				GL.TexCoord2(uv_.X1, uv_.Y1);
				GL.Vertex3(pos_.X1, pos_.Y1, 0.0f);
				GL.TexCoord2(uv_.X2, uv_.Y2);
				GL.Vertex3(pos_.X2, pos_.Y2, 0.0f);
				GL.TexCoord2(uv_.X3, uv_.Y3);
				GL.Vertex3(pos_.X3, pos_.Y3, 0.0f);
			}
		};

		/// <summary>白 (テクスチャの色そのまま)</summary>
		static readonly ColorEx WHITE = new ColorEx(255, 255, 255, 255);

		/// <summary>先頭の物</summary>
		private static DrawSprite top_;

		/// <summary>次に使う物</summary>
		private static DrawSprite use_;

		/// <summary>
		/// 4頂点とUVを指定して描画
		/// </summary>
		public static void Disp(Atlas.Texture tex, ref Position4 pos, ref Position4 uv, ColorEx col, Attribute attr)
		{
			DrawSprite dr = GetDrawObject();
			dr.Set(tex.Tex, tex.TexA, ref pos, ref uv, col, attr);
			dr.Disp();
		}
		public static void Disp(Atlas.Texture tex, ref Position4 pos, ColorEx col, Attribute attr)
		{
			Disp(tex, ref pos, ref tex.Uv, col, attr);
		}

		/// <summary>
		/// 中心(x,y)、幅w、高さhで描画
		/// </summary>
		public static void Disp(Atlas.Texture tex, float x, float y, float w, float h, ColorEx col, Attribute attr)
		{
			Position4 pos = Square(x, y, w, h);
			Disp(tex, ref pos, ref tex.Uv, col, attr);
		}
		public static void Disp(Atlas.Texture tex, float x, float y, float w, float h, Attribute attr = Attribute.NORMAL)
		{
			Disp(tex, x, y, w, h, WHITE, attr);
		}

		public static void Disp(Texture tex, ref Position4 pos, ref Position4 uv, ColorEx col, Attribute attr)
		{
			DrawSprite dr = GetDrawObject();
			dr.Set(tex, null, ref pos, ref uv, col, attr);
			dr.Disp();
		}
		public static void Disp(Texture tex, ref Position4 pos, ColorEx col, Attribute attr)
		{
			// INIT is copied to a local because a static readonly field cannot be passed by ref
			// here.
			Position4 uv = Position4.INIT;
			Disp(tex, ref pos, ref uv, col, attr);
		}
		public static void Disp(Texture tex, ref Position4 pos, Attribute attr)
		{
			Disp(tex, ref pos, WHITE, attr);
		}
		public static void Disp(Texture tex, float x, float y, float w, float h, ref Position4 uv, Attribute attr)
		{
			Position4 pos = Square(x, y, w, h);
			Disp(tex, ref pos, ref uv, WHITE, attr);
		}

		/// <summary>
		/// 矩形 (X,Y が最小の角) に描画
		/// </summary>
		public static void Disp(Texture tex, Rect rect, ref Position4 uv, Attribute attr)
		{
			// For X 10, Y 20, W 30, H 40 the corners are (10,20), (40,20), (40,60) and (10,60).
			Position4 pos = new Position4(rect.X, rect.Y, rect.X + rect.W, rect.Y + rect.H);
			Disp(tex, ref pos, ref uv, WHITE, attr);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Init()
		{
			top_ = use_ = new DrawSprite();
		}

		/// <summary>
		/// 更新
		/// </summary>
		public static void Update()
		{
			// 先頭でリセットする
			use_ = top_;
		}

		/// <summary>
		/// 中心と大きさから4頂点を作る
		/// </summary>
		private static Position4 Square(float x, float y, float w, float h)
		{
			x -= w * 0.5f;
			y -= h * 0.5f;
			// x 100 with w 40 spans 80 to 120.
			return new Position4(x, y, x + w, y + h);
		}

		/// <summary>
		/// [内部使用]DrawSpriteクラスの物を取得する
		/// </summary>
		private static DrawSprite GetDrawObject()
		{
			DrawSprite ret = use_;
			// When the current record is the last, a spare is appended, so use_ is never null and
			// the list grows to the most quads queued in any one frame.
			if (use_.Link == null)
			{
				use_.Link = new DrawSprite();
			}
			use_ = use_.Link;
			return ret;
		}
	};
}	// namespace Garrimex
