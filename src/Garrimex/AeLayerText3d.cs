/*
 * Draws a string through a matrix. Disp copies the frame's X and Y axes and W origin into columns
 * 0, 1 and 3, adding the player position to the translation, and takes the pivot from XW and YW.
 * Graphic.AddPass is set from ZTest only around Text.Disp, and the previous value is restored
 * afterwards.
 */
using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// 文字列レイヤークラス
	/// </summary>
	public class AeLayerText3d : AeLayerText
	{
		Matrix4x4 mat_ = Matrix4x4.identity;
		bool ztest_ = true;

		public AeLayerText3d(string str, Text.Environment env, ColorEx col)
			: base(str, env, col)
		{
		}
		public override bool ZTest
		{
			get
			{
				return ztest_;
			}
			set
			{
				ztest_ = value;
			}
		}
		/// <summary>
		/// 表示
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			Col.a = (byte)(dat.Color.a * ae.Alpha);

			mat_[0, 0] = dat.XX;
			mat_[0, 1] = dat.YX;
			mat_[0, 3] = dat.WX + ae.X;

			mat_[1, 0] = dat.XY;
			mat_[1, 1] = dat.YY;
			mat_[1, 3] = dat.WY + ae.Y;

			mat_[2, 0] = dat.XZ;
			mat_[2, 1] = dat.YZ;
			mat_[2, 3] = dat.WZ;

			Env.PivotX = dat.XW;
			Env.PivotY = dat.YW;


			int old = Graphic.AddPass;
			Graphic.AddPass = ztest_ ? 3 : 0;

			Text.Disp(Str, ref mat_, Col, Env);
			
			Graphic.AddPass = old;
		}
	}
}
