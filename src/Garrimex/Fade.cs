using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// お暗幕用
	/// </summary>
	public class Fade
	{
		/// <summary>
		/// 目的地アルファ
		/// </summary>
		private static float	target_;

		/// <summary>
		/// 時間
		/// </summary>
		private static float	time_;

		/// <summary>
		/// 更新フラグ
		/// </summary>
		private static bool		flag_;

		/// <summary>
		/// 描画フラグ
		/// </summary>
		private static bool		disp_;

		/// <summary>
		/// 描画
		/// </summary>
		private static DrawFade	draw_ = new DrawFade();

		/// <summary>
		/// フェードイン
		/// </summary>
		public static void In(float time)
		{
			In(time, Color.black);
		}

		/// <summary>
		/// フェードアウト
		/// </summary>
		public static void Out(float time)
		{
			Out(time, Color.black);
		}

		/// <summary>
		/// フェードイン
		/// </summary>
		public static void In(float time, Color c)
		{
			// A zero or negative time hides the curtain at once.
			if(time <= 0.0f)
			{
				flag_ = disp_ = false;
			}
			else
			{
				draw_.Color = c;
				draw_.Color.a = 1.0f;
				target_ = 0.0f;
				time_ = time;
				flag_ = disp_ = true;
			}
		}

		/// <summary>
		/// フェードアウト
		/// </summary>
		public static void Out(float time, Color c)
		{
			// A zero or negative time leaves an opaque curtain shown without any animation.
			if(time <= 0.0f)
			{
				draw_.Color = c;
				draw_.Color.a = 1.0f;
				flag_ = false;
				disp_ = true;
			}
			else
			{
				draw_.Color = c;
				draw_.Color.a = 0.0f;
				target_ = 1.0f;
				time_ = time;
				flag_ = disp_ = true;
			}
		}

		/// <summary>
		/// 処理中かどうかを調べる
		/// </summary>
		public static bool Check()
		{
			return flag_;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Init()
		{
			flag_ = disp_ = false;
			// After Init the screen is fully covered, so an In call is needed to reveal the scene.
			Out(0.0f);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public static void Update()
		{
			if(flag_)
			{
				float delta = UnityEngine.Time.deltaTime;
				// The last step snaps to the target so alpha ends at exactly 0 or 1, and a fade to
				// 0 also stops drawing.
				if(time_ <= delta)
				{
					flag_ = false;
					if(target_ == 0.0f)
					{
						disp_ = false;
					}
					else
					{
						draw_.Color.a = target_;
					}
				}
				else
				{
					// Closing the remaining gap by delta/time_ gives linear progress. From 0
					// toward 1 over 1.0 s with delta 0.25, alpha goes 0.25, then 0.5.
					draw_.Color.a += (target_ - draw_.Color.a) * (delta / time_);
					time_ -= delta;
				}
			}
			if(disp_)
			{
				// Drawing goes to the FRONT layer, and the target is then forced back to MAIN
				// rather than restored.
				Graphic.SetLayer(Layer.FRONT);
				draw_.Disp();
				Graphic.SetLayer(Layer.MAIN);
			}
		}

		/// <summary>
		/// 暗幕描画用
		/// </summary>
		private class DrawFade : DrawObject
		{
			/// <summary>
			/// 色
			/// </summary>
			public Color Color;

			/// <summary>
			/// 描画
			/// </summary>
			public override void Draw()
			{
				SetMaterial(Graphic.MatColor, (Texture)null, 0);
				{
					GL.Color(Color);
					// The quad covers 1920x1080 centred on the origin in virtual coordinates.
					GL.Vertex3(+960.0f, +540.0f, +0.0f);
					GL.Vertex3(-960.0f, +540.0f, +0.0f);
					GL.Vertex3(-960.0f, -540.0f, +0.0f);
					GL.Vertex3(+960.0f, -540.0f, +0.0f);
				}
			}
		};
	};

}	// namespace Garrimex
