/*
 * Draws strings with a dynamic Font by queuing pooled DrawText records. Disp copies the string,
 * position, colour and an Environment into a record; UpdateAfter asks the font to place each
 * queued string's glyphs in its texture, and Draw later emits one quad per glyph, once per edge
 * offset in the edge colour and then once in the main colour. Init must run first, and Update
 * rewinds the pool at the start of each frame.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// 文字列の描画 (Text.Font のグリフを四角形で描く)
	/// </summary>
	public class Text
	{
		/// <summary>
		/// 文字の描画設定
		/// </summary>
		public class Environment
		{
			/// <summary>文字の大きさ(ピクセル)</summary>
			public int Size;
			/// <summary>行の揃え</summary>
			public TextAlignment Align;
			/// <summary>基準点 (-1:左/下端, 0:中心, 1:右/上端)</summary>
			public float PivotX;
			public float PivotY;
			/// <summary>行間に足す量</summary>
			public float SpacingY;
			/// <summary>フチ取りのずらし量一覧 (null ならフチなし)</summary>
			public Vector2[] EdgeTable;
			/// <summary>フチの色</summary>
			public ColorEx EdgeCol = new ColorEx(0, 0, 0, 255);

			/// <summary>
			/// edge の太さで8方向のフチを付ける
			/// </summary>
			public Environment(int size, TextAlignment align, float pivot_x, float pivot_y, float edge)
			{
				Size = size;
				Align = align;
				PivotX = pivot_x;
				PivotY = pivot_y;
				// With edge 2 the offsets run (2,0), about (1.41,1.41), (0,2) and on round the
				// circle; for i 7 the product 57344 wraps to -8192 as a short, which is the same
				// angle.
				EdgeTable = new Vector2[8];
				for (int i = 0; i < 8; i++)
				{
					// Eight directions at 45 degree steps, 8192 units each on the 65536 circle.
					EdgeTable[i] = new Vector2(Math.Cos((short)(i * 8192)) * edge, Math.Sin((short)(i * 8192)) * edge);
				}
			}

			/// <summary>
			/// edge が true なら大きさの 1/16 の太さのフチを付ける
			/// </summary>
			public Environment(int size, TextAlignment align, float pivot_x, float pivot_y, bool edge)
				: this(size, align, pivot_x, pivot_y, size / 16.0f)
			{
				if (!edge)
				{
					EdgeTable = null;
				}
			}
		}

		/// <summary>描画に使うフォント</summary>
		public static Font Font;

		/// <summary>色と環境を省略した時の設定</summary>
		static Environment env_;

		/// <summary>
		/// 文字列の情報
		/// </summary>
		private class DrawText : DrawObject
		{
			public DrawText Link = null;

			string str_;
			Environment env_;
			ColorEx col_;
			float x_, y_;
			float space_x_, space_y_;
			bool mat_on_;
			Matrix4x4 mat_;
			int pass_;

			public void Set(string str, float x, float y, ColorEx col, Environment env, float space_x, float space_y)
			{
				str_ = str;
				x_ = x;
				y_ = y;
				col_ = col;
				env_ = env;
				space_x_ = space_x;
				// SpacingY is folded in here, so the line pitch and the block height both include
				// it.
				space_y_ = space_y + env.SpacingY;
				mat_on_ = false;
				pass_ = Graphic.AddPass;
			}
			public void Set(string str, ref Matrix4x4 mat, ColorEx col, Environment env)
			{
				Set(str, 0f, 0f, col, env, 0f, 0f);
				mat_ = mat;
				mat_on_ = true;
			}

			/// <summary>
			/// フォントのテクスチャに文字を用意する
			/// </summary>
			public void Request()
			{
				if (Font == null)
				{
					return;
				}
				// Glyphs must be in the font texture at this size before Draw, or GetCharacterInfo
				// fails and the character is skipped.
				Font.RequestCharactersInTexture(str_, env_.Size);
			}

			public override void Draw()
			{
				if (Font == null)
				{
					return;
				}
				SetMaterial(Graphic.MatText, Font.material.mainTexture, pass_);
				if (env_.EdgeTable != null)
				{
					ColorEx edge = env_.EdgeCol;
					// Edge alpha follows the text alpha: an edge of 255 under text of alpha 128
					// gets 255 * 128 / 255 = 128.
					edge.a = (byte)(edge.a * col_.a / 255);
					foreach (Vector2 v in env_.EdgeTable)
					{
						DrawString(v.x, v.y, edge);
					}
				}
				DrawString(0f, 0f, col_);
			}

			void DrawString(float ox, float oy, ColorEx col)
			{
				GL.Color(col);
				string[] lines = str_.Split('\n');
				int size = env_.Size;
				float line_h = size + space_y_;
				float width = 0f;
				foreach (string line in lines)
				{
					width = Mathf.Max(width, LineWidth(line, size));
				}
				// Height is the line pitch times the line count, less one trailing gap: size 32
				// with space 4 and 3 lines gives 36 * 3 - 4 = 104.
				float height = line_h * lines.Length - space_y_;
				// The pivot picks the block point placed at (x, y): -1 the left/bottom edge, 1 the
				// right/top edge.
				float left = x_ + ox - width * (env_.PivotX + 1f) * 0.5f;
				// Y grows upward: with width 200, height 104 and both pivots 0, left is x - 100
				// and top is y + 52, so the block centres on (x, y).
				float top = y_ + oy + height * (1f - env_.PivotY) * 0.5f;
				for (int l = 0; l < lines.Length; l++)
				{
					float lw = LineWidth(lines[l], size);
					float px = left;
					if (env_.Align == TextAlignment.Center) { px += (width - lw) * 0.5f; }
					else if (env_.Align == TextAlignment.Right) { px += width - lw; }
					// Each baseline sits one size below its line's top and steps down by the
					// pitch; glyph minY and maxY are offsets from it.
					float base_y = top - line_h * l - size;
					foreach (char c in lines[l])
					{
						CharacterInfo ci;
						if (!Font.GetCharacterInfo(c, out ci, size))
						{
							continue;
						}
						Vertex(ci.uvBottomLeft, px + ci.minX, base_y + ci.minY);
						Vertex(ci.uvBottomRight, px + ci.maxX, base_y + ci.minY);
						Vertex(ci.uvTopRight, px + ci.maxX, base_y + ci.maxY);
						Vertex(ci.uvTopLeft, px + ci.minX, base_y + ci.maxY);
						px += ci.advance + space_x_;
					}
				}
			}

			float LineWidth(string line, int size)
			{
				float w = 0f;
				foreach (char c in line)
				{
					CharacterInfo ci;
					if (Font.GetCharacterInfo(c, out ci, size))
					{
						// Every measured glyph adds space_x_, the last one too, so a width
						// includes one trailing gap.
						w += ci.advance + space_x_;
					}
				}
				return w;
			}

			void Vertex(Vector2 uv, float x, float y)
			{
				GL.TexCoord2(uv.x, uv.y);
				if (mat_on_)
				{
					// Only x and y go through the matrix, with z taken as 0 and no perspective
					// divide.
					GL.Vertex3(mat_[0, 0] * x + mat_[0, 1] * y + mat_[0, 3],
							   mat_[1, 0] * x + mat_[1, 1] * y + mat_[1, 3],
							   mat_[2, 0] * x + mat_[2, 1] * y + mat_[2, 3]);
				}
				else
				{
					GL.Vertex3(x, y, 0.0f);
				}
			}
		};

		/// <summary>先頭の物</summary>
		private static DrawText top_;

		/// <summary>次に使う物</summary>
		private static DrawText use_;

		/// <summary>
		/// 白、大きさ32、中央揃えで描画
		/// </summary>
		public static void Disp(string str, float x, float y)
		{
			Disp(str, x, y, env_);
		}

		public static void Disp(string str, float x, float y, Environment env)
		{
			Disp(str, x, y, new ColorEx(255, 255, 255, 255), env, 0f, 0f, 0);
		}

		/// <summary>
		/// 行列で変形して描画
		/// </summary>
		public static void Disp(string str, ref Matrix4x4 mat, ColorEx col, Environment env)
		{
			if (string.IsNullOrEmpty(str)) { return; }
			DrawText dr = GetDrawObject();
			dr.Set(str, ref mat, col, env);
			dr.Disp();
		}

		/// <summary>
		/// 文字間 space_x、行間 space_y を足して描画。flag は呼び出し元から渡されるが意味が分からないので使わない
		/// </summary>
		public static void Disp(string str, float x, float y, ColorEx col, Environment env, float space_x, float space_y, short flag)
		{
			if (string.IsNullOrEmpty(str)) { return; }
			DrawText dr = GetDrawObject();
			dr.Set(str, x, y, col, env, space_x, space_y);
			dr.Disp();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Init()
		{
			// Default setting: size 32, centred lines, pivot at the block centre and an edge of 32
			// / 16 = 2.
			env_ = new Environment(32, TextAlignment.Center, 0f, 0f, true);
			top_ = use_ = new DrawText();
		}

		/// <summary>
		/// 更新 (毎フレームの最初)
		/// </summary>
		public static void Update()
		{
			use_ = top_;
		}

		/// <summary>
		/// 更新 (毎フレームの最後)。このフレームの文字をフォントのテクスチャに用意する
		/// </summary>
		public static void UpdateAfter()
		{
			// Only records handed out this frame are visited, from top_ up to but not including
			// the spare at use_.
			for (DrawText dr = top_; dr != use_; dr = dr.Link)
			{
				dr.Request();
			}
		}

		/// <summary>
		/// [内部使用]DrawTextクラスの物を取得する
		/// </summary>
		private static DrawText GetDrawObject()
		{
			DrawText ret = use_;
			if (use_.Link == null)
			{
				use_.Link = new DrawText();
			}
			use_ = use_.Link;
			return ret;
		}
	};
}	// namespace Garrimex
