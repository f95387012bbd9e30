using UnityEngine;
using System.Reflection;	// typeof用
using System;

namespace Garrimex
{
	/// <summary>
	/// アニメーション内レイヤークラス
	/// </summary>
	public class AeLayer
	{
		public delegate void PreDispFunc(AePlayer ae, ref AePlayer.FrameData dat);
		public delegate void EventFunc();

		public PreDispFunc PreDisp = null;

		/// <summary>
		/// Starts at the given default until the first Disp or UpdatePos sets real corners, so a
		/// tap test before then checks this default rect.
		/// </summary>
		protected Position4 pos_ = new Position4(1920, 0, 1, 0);
		public bool Visible = true;

		/// <summary>
		/// タッチ操作用
		/// </summary>
		public bool Tap { get { return Touch.CheckTap(ref pos_); } }
		public bool Push { get { return Touch.CheckPush(ref pos_); } }
		public bool Edge { get { return Touch.CheckEdge(ref pos_); } }
		public bool LongTap { get { return Touch.CheckLongTap(ref pos_); } }
		public bool Flick { get { return Touch.CheckFlick(ref pos_); } }
		public bool Drag { get { return Touch.CheckDrag(ref pos_); } }

		// 座標
		public float X { get { return pos_.X0; } }
		public float Y { get { return pos_.Y0; } }

		// 範囲判定
		/// <param name="x">
		/// A <see cref="System.Single"/>
		/// </param>
		/// <param name="y">
		/// A <see cref="System.Single"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool CheckHit(float x, float y) { return pos_.CheckHit(x, y); }

		/// <summary>
		/// アトラスへの参照(外部から触らない)
		/// </summary>
		/// <value>
		/// The texture.
		/// </value>
		public virtual Atlas.Texture Texture { get { return null; } set { } }
		/// <summary>
		/// These base properties are empty no-op defaults; each subclass overrides only the ones it
		/// supports, so setting an unsupported one does nothing.
		/// </summary>
		public virtual UnityEngine.Texture UnityTexture { get { return null; } set { } }
		public virtual string String { get { return string.Empty; } set { } }
		public virtual ColorEx Color { get { return ColorEx.White; } set { } }
		public virtual Text.Environment Environment { get { return null; } set { } }
		public virtual AePlayer AePlayer { get { return null; } set { } }
		public virtual EventFunc Event { get { return null; } set { } }
		public virtual bool ZTest { get { return false; } set { } }







		/// <summary>
		/// 表示
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		public virtual void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			this.SetPosNormal(ae, ref dat);
		}

		/// <summary>
		/// リセット
		/// </summary>
		public virtual void Reset()
		{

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
		public virtual void UpdatePos(AePlayer ae, ref AePlayer.FrameData dat)
		{
			SetPosNormal(ae, ref dat);
		}






		/// <summary>
		/// 通常座標の設定
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		protected void SetPosNormal(AePlayer ae, ref AePlayer.FrameData dat)
		{
			// お絵かき
			float x, y;

			// Corners run x0→x1 along the X axis vector, then add the Y axis vector; a flip
			// negates the X and/or Y parts, including the world offset, before adding the player's
			// position.
			switch (ae.Flip)
			{
				case Flip.NORMAL:
					x = dat.WX + ae.X;
					y = dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x, y,
						dat.XX + x, dat.XY + y,
						dat.XX + dat.YX + x, dat.XY + dat.YY + y,
						dat.YX + x, dat.YY + y);
					break;

				case Flip.H:
					x = -dat.WX + ae.X;
					y = dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x, y,
						-dat.XX + x, dat.XY + y,
						-dat.XX - dat.YX + x, dat.XY + dat.YY + y,
						-dat.YX + x, dat.YY + y);
					break;

				case Flip.V:
					x = dat.WX + ae.X;
					y = -dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x, y,
						dat.XX + x, -dat.XY + y,
						dat.XX + dat.YX + x, -dat.XY - dat.YY + y,
						dat.YX + x, -dat.YY + y);
					break;

				case Flip.HV:
					x = -dat.WX + ae.X;
					y = -dat.WY + ae.Y;
					// (x0, y0) ～ (x3, y3)
					pos_ = new Position4(x, y,
						-dat.XX + x, -dat.XY + y,
						-dat.XX - dat.YX + x, -dat.XY - dat.YY + y,
						-dat.YX + x, -dat.YY + y);
					break;
			}
		}


		/// <summary>
		/// These conversions let a texture be assigned where a layer is expected by wrapping it in
		/// a new layer object each time.
		/// </summary>
		public static implicit operator AeLayer(Atlas.Texture tex)
		{
			return new AeLayerAtlas(tex);
		}
		public static implicit operator AeLayer(UnityEngine.Texture tex)
		{
			return new AeLayerTexture(tex);
		}
	}

}
