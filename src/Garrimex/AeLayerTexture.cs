using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// Textureクラスを使用したレイヤークラス
	/// </summary>
	public class AeLayerTexture : AeLayer
	{
		public UnityEngine.Texture Tex;
		public AeLayerTexture(UnityEngine.Texture tex = null)
		{
			Tex = tex;
		}
		public override UnityEngine.Texture UnityTexture
		{
			get
			{
				return Tex;
			}
			set { Tex = value; }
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
			// Position is updated even with no texture so touch tests still work.
			this.SetPosNormal(ae, ref dat);
			if (Tex != null)
			{
				ColorEx col = new ColorEx(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));
				Sprite.Disp(Tex, ref pos_, col, dat.Attr);
			}
		}
	}
}
