/*
 * Places and draws one atlas sprite per frame. Disp and UpdatePos compute the quad into the
 * inherited pos_ with SetPosAtlas when Tex is set, and fall back to SetPosNormal when it is not.
 * Disp then passes pos_ to Sprite.Disp. The nested Anime class picks Tex from a run of atlas
 * entries before handing off to this Disp.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// Atlasクラスを使用したレイヤークラス
	/// </summary>
	public class AeLayerAtlas : AeLayer
	{
		public Atlas.Texture Tex;

		public AeLayerAtlas(Atlas.Texture tex = null)
		{
			Tex = tex;
		}
		public override Atlas.Texture Texture
		{
			get
			{
				return Tex;
			}
			set { Tex = value; }
		}

		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (Tex != null)
			{
				SetPosAtlas(ae, ref dat);
				// RGB passes through; alpha is frame alpha times the player's Alpha, truncated to
				// a byte, so 200 and 0.5 give 100.
				ColorEx col = new ColorEx(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));

				Sprite.Disp(Tex, ref pos_, col, dat.Attr);
			}
			else
			{
				// With no texture nothing is drawn, but pos_ still follows the frame so touch
				// checks and X/Y stay current.
				SetPosNormal(ae, ref dat);
			}
		}

		/// <summary>
		/// 座標を更新する
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		public override void UpdatePos(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (Tex != null)
			{
				SetPosAtlas(ae, ref dat);
			}
			else
			{
				SetPosNormal(ae, ref dat);
			}
		}

		/// <summary>
		/// アトラスの座標設定
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		protected void SetPosAtlas(AePlayer ae, ref AePlayer.FrameData dat)
		{
			// Each corner adds a horizontal term (texture edge X0 or X1 times the frame X axis XX,
			// XY) to a vertical term (edge Y0 or Y1 times the Y axis YX, YY).
			float x0 = Tex.X0 * dat.XX;
			float y0 = Tex.X0 * dat.XY;
			float x1 = Tex.X1 * dat.XX;
			float y1 = Tex.X1 * dat.XY;
			float x2 = Tex.Y0 * dat.YX;
			float y2 = Tex.Y0 * dat.YY;
			float x3 = Tex.Y1 * dat.YX;
			float y3 = Tex.Y1 * dat.YY;

			// お絵かき
			float x, y;

			switch (ae.Flip)
			{
				// Example: identity axes, X0=-8, X1=8, Y0=-4, Y1=4 and origin WX+ae.X=100,
				// WY+ae.Y=50 give corner 0 at (92,46) and corner 2 at (108,54).
				case Flip.NORMAL:
					x = dat.WX + ae.X;
					y = dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x0 + x2 + x, y0 + y2 + y,
						x1 + x2 + x, y1 + y2 + y,
						x1 + x3 + x, y1 + y3 + y,
						x0 + x3 + x, y0 + y3 + y);
					break;

				// H negates every horizontal offset, including WX, which mirrors the quad about
				// the player's X. V does the same vertically, and HV does both.
				case Flip.H:
					x = -dat.WX + ae.X;
					y = dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(-x0 - x2 + x, y0 + y2 + y,
						-x1 - x2 + x, y1 + y2 + y,
						-x1 - x3 + x, y1 + y3 + y,
						-x0 - x3 + x, y0 + y3 + y);
					break;

				case Flip.V:
					x = dat.WX + ae.X;
					y = -dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x0 + x2 + x, -y0 - y2 + y,
						x1 + x2 + x, -y1 - y2 + y,
						x1 + x3 + x, -y1 - y3 + y,
						x0 + x3 + x, -y0 - y3 + y);
					break;

				case Flip.HV:
					x = -dat.WX + ae.X;
					y = -dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(-x0 - x2 + x, -y0 - y2 + y,
						-x1 - x2 + x, -y1 - y2 + y,
						-x1 - x3 + x, -y1 - y3 + y,
						-x0 - x3 + x, -y0 - y3 + y);
					break;
			}
		}




		/// <summary>
		/// Atlasアニメ用クラス
		/// </summary>
		public class Anime : AeLayerAtlas
		{
			/// <summary>
			/// Frames are atlas entries no_ to no_+size_-1. now_ is the current offset, and
			/// now_frame_ counts down the ticks left before advancing.
			/// </summary>
			protected Atlas atlas_;
			protected int no_;
			protected int size_;
			protected int frame_;
			protected int now_;
			protected int now_frame_;

			public Anime(Atlas atlas, int no, int size, int frame)
				: base()
			{
				atlas_ = atlas;
				no_ = no;
				size_ = size;
				frame_ = frame;
				now_ = 0;
				now_frame_ = frame;
			}
			/// <summary>
			/// Takes the range and timing from obj but restarts playback at offset 0.
			/// </summary>
			public Anime(AeLayerAtlas.Anime obj)
				: base()
			{
				atlas_ = obj.atlas_;
				no_ = obj.no_;
				size_ = obj.size_;
				frame_ = obj.frame_;
				now_ = 0;
				now_frame_ = frame_;
			}
			public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
			{
				// Tex is chosen before the counter moves, so this call shows the entry that was
				// current on entry.
				Tex = atlas_[no_ + now_];

				// 更新
				if (!ae.Pause)
				{
					// Only unpaused calls spend a tick. With frame_ 3 and size_ 2, successive
					// calls show no_ three times, then no_+1 three times, then no_ again.
					now_frame_--;
					if (now_frame_ <= 0)
					{
						now_frame_ = frame_;
						now_++;
						if (now_ >= size_)
						{
							now_ = 0;
						}
					}
				}

				base.Disp(ae, ref dat);
			}
			/// <summary>
			/// リセット
			/// </summary>
			public override void Reset()
			{
				now_frame_ = frame_;
				now_ = 0;
			}
		}
	}
}
