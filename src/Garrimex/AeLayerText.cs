/*
 * Draws a string from frame data. Disp replaces Col's alpha with frame alpha times player Alpha.
 * It treats XX, XY as an offset from the player position and YX, YY as the pivot, and passes XZ,
 * XW and Color2.v on to Text.Disp.
 */
using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// 文字列レイヤークラス
	/// </summary>
	public class AeLayerText : AeLayer
	{
		public string Str;
		public ColorEx Col;
		public Text.Environment Env;

		public AeLayerText(string str, Text.Environment env, ColorEx col)
		{
			Str = str;
			Col = col;
			Env = env;
		}
		public override string String
		{
			get
			{
				return Str;
			}
			set { Str = value; }
		}
		public override ColorEx Color
		{
			get
			{
				return Col;
			}
			set { Col = value; }
		}
		public override Text.Environment Environment
		{
			get
			{
				return Env;
			}
			set { Env = value; }
		}

		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			Col.a = (byte)(dat.Color.a * ae.Alpha);
			pos_.X0 = ae.X + dat.XX;
			pos_.Y0 = ae.Y + dat.XY;

			Env.PivotX = dat.YX;
			Env.PivotY = dat.YY;

			Text.Disp(Str, pos_.X0, pos_.Y0, Col, Env, dat.XZ, dat.XW, (short)dat.Color2.v);
		}
	}
}
