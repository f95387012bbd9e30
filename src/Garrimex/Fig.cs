using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// 図形
	/// </summary>
	public class Fig
	{
		// 初期化
		public static void Init()
		{
			// Disp must not be called before Init, because use_ is null until then.
			Square.Init();
			Line.Init();
		}

		// 更新
		public static void Update()
		{
			// This rewinds the pools so last frame's objects are reused; it must run each frame
			// before new Disp calls.
			Square.Update();
			Line.Update();
		}

		/// <summary>
		/// スクエア
		/// </summary>
		public class Square
		{
			/// <summary>
			/// 四角形の情報
			/// </summary>
			private class DrawSquare : DrawObject
			{
				/// <summary>
				/// 次の物
				/// </summary>
				public DrawSquare Link = null;

				/// <summary>
				/// 座標
				/// </summary>
				private Position4 pos_;

				/// <summary>
				/// 色
				/// </summary>
				private ColorEx col_;

				/// <summary>
				/// 初期化
				/// </summary>
				public void Set(float x, float y, float w, float h, ColorEx col)
				{
					// The size is halved into offsets from the centre: x = 100 with w = 40 spans
					// 80..120.
					w *= 0.5f;
					h *= 0.5f;
					// Corners go (min,min), (max,min), (max,max), (min,max), one loop around the
					// quad.
					pos_.X0 = pos_.X3 = x - w;
					pos_.X1 = pos_.X2 = x + w;
					pos_.Y0 = pos_.Y1 = y - h;
					pos_.Y2 = pos_.Y3 = y + h;
					col_ = col;
				}
				public void Set(Rect rect, ColorEx col)
				{
					// Here X and Y are the minimum corner, not the centre.
					pos_.X0 = pos_.X3 = rect.X;
					pos_.X1 = pos_.X2 = (rect.X + rect.W);
					pos_.Y0 = pos_.Y1 = rect.Y;
					pos_.Y2 = pos_.Y3 = (rect.Y + rect.H);
					col_ = col;
				}
				public void Set(ref Position4 pos, ColorEx col)
				{
					pos_ = pos;
					col_ = col;
				}

				/// <summary>
				/// 描画
				/// </summary>
				public override void Draw()
				{
					// アルファブレンド加算描画
					SetMaterial(Graphic.MatColor, 0);

					// GLで描画
					{
						GL.Color(col_);
						GL.Vertex3(pos_.X0, pos_.Y0, 0.0f);
						GL.Vertex3(pos_.X1, pos_.Y1, 0.0f);
						GL.Vertex3(pos_.X2, pos_.Y2, 0.0f);
						GL.Vertex3(pos_.X3, pos_.Y3, 0.0f);
					}
				}
			};

			/// <summary>
			/// 先頭の物
			/// </summary>
			private static DrawSquare top_;

			/// <summary>
			/// 次に使う物
			/// </summary>
			private static DrawSquare use_;
			
			/// <summary>
			/// 矩形描画
			/// </summary>
			/// <param name="x">中心のX座標</param>
			/// <param name="y">中心のY座標</param>
			/// <param name="w">幅</param>
			/// <param name="h">高さ</param>
			/// <param name="col">色</param>
			public static void Disp(float x, float y, float w, float h, ColorEx col)
			{
				// The object taken stays reserved until the next Update rewinds the pool.
				DrawSquare dr = GetDrawObject();
				dr.Set(x, y, w, h, col);
				dr.Disp();
			}
			public static void Disp(Rect rect, ColorEx col)
			{
				DrawSquare dr = GetDrawObject();
				dr.Set(rect, col);
				dr.Disp();
			}
			public static void Disp(ref Position4 pos, ColorEx col)
			{
				DrawSquare dr = GetDrawObject();
				dr.Set(ref pos, col);
				dr.Disp();
			}

			/// <summary>
			/// 初期化
			/// </summary>
			public static void Init()
			{
				// 先頭を作成
				top_ = use_ = new DrawSquare();

				// 設定個数分作成する
				for(int i = 0; i < 4; i++)
				{
					// Four calls after the head leave five linked objects ready before the first
					// frame.
					GetDrawObject();
				}

				// 先頭でリセットする
				use_ = top_;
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
			/// [内部使用]DrawSquareクラスの物を取得する
			/// </summary>
			/// <returns>DrawSquareクラスの物</returns>
			private static DrawSquare GetDrawObject()
			{
				// The chain only grows, so the most squares drawn in one frame sets how many
				// objects stay allocated.
				DrawSquare ret = use_;
				if(use_.Link == null)
				{
					// A spare is always linked ahead, so use_ is never null after Init.
					use_.Link = new DrawSquare();
				}
				use_ = use_.Link;
				return ret;
			}
		};

		/// <summary>
		/// ライン
		/// </summary>
		public class Line
		{
			/// <summary>
			/// ラインの情報
			/// </summary>
			private class DrawLine : DrawObject
			{
				/// <summary>
				/// 次の物
				/// </summary>
				public DrawLine Link = null;

				/// <summary>
				/// 1個目のX座標
				/// </summary>
				private float x1_;

				/// <summary>
				/// 1個目のY座標
				/// </summary>
				private float y1_;

				/// <summary>
				/// 2個目のX座標
				/// </summary>
				private float x2_;

				/// <summary>
				/// 2個目のY座標
				/// </summary>
				private float y2_;

				/// <summary>
				/// 色
				/// </summary>
				private ColorEx col_;

				/// <summary>
				/// 初期化
				/// </summary>
				public void Set(float x1, float y1, float x2, float y2, ColorEx col)
				{
					this.x1_ = x1;
					this.y1_ = y1;
					this.x2_ = x2;
					this.y2_ = y2;
					this.col_ = col;
				}

				/// <summary>
				/// 描画
				/// </summary>
				public override void Draw()
				{
					// アルファブレンド加算描画
					SetMaterialLine(Graphic.MatColor, 0);

					// GLで描画
					{
						// Each line is two vertices sent after SetMaterialLine.
						GL.Color(col_);
						GL.Vertex3(x1_, y1_, 0.0f);
						GL.Vertex3(x2_, y2_, 0.0f);
					}
				}
			};

			/// <summary>
			/// 先頭の物
			/// </summary>
			private static DrawLine top_;

			/// <summary>
			/// 次に使う物
			/// </summary>
			private static DrawLine use_;

			/// <summary>
			/// ライン描画
			/// </summary>
			/// <param name="x1">1個目のX座標</param>
			/// <param name="y1">1個目のY座標</param>
			/// <param name="x2">2個目のX座標</param>
			/// <param name="y2">2個目のY座標</param>
			/// <param name="col">色</param>
			public static void Disp(float x1, float y1, float x2, float y2, ColorEx col)
			{
				DrawLine dr = GetDrawObject();
				dr.Set(x1, y1, x2, y2, col);
				dr.Disp();
			}

			/// <summary>
			/// 初期化
			/// </summary>
			public static void Init()
			{
				// 先頭を作成
				top_ = use_ = new DrawLine();

				// 設定個数分作成する
				for(int i = 0; i < 4; i++)
				{
					// Four calls after the head leave five linked lines ready.
					GetDrawObject();
				}

				// 先頭でリセットする
				use_ = top_;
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
			/// [内部使用]DrawLineクラスの物を取得する
			/// </summary>
			/// <returns>DrawLineクラスの物</returns>
			private static DrawLine GetDrawObject()
			{
				// The chain only grows; the peak line count in one frame sets the pool size.
				DrawLine ret = use_;
				if(use_.Link == null)
				{
					use_.Link = new DrawLine();
				}
				use_ = use_.Link;
				return ret;
			}
		};
	};

}	// namespace Garrimex
