/*
 * Draws a two-state button. When both textures are set, the quad is placed from Tex's rectangle,
 * and TexTap is drawn while Touch.CheckTapPush reports a touch on it; otherwise Tex is drawn.
 */
using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// Atlasクラスを使用したレイヤークラス
	/// </summary>
	public class AeLayerButton : AeLayerAtlas
	{
		public Atlas.Texture TexTap;

		public AeLayerButton(Atlas.Texture tex, Atlas.Texture textap)
			: base(tex)
		{
			TexTap = textap;
		}

		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (this.Tex != null && this.TexTap != null)
			{
				SetPosAtlas(ae, ref dat);
				ColorEx col = new ColorEx(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));

				// ボタンを選択
				Atlas.Texture tex = Touch.CheckTapPush(ref pos_) ? TexTap : Tex;

				Sprite.Disp(tex, ref pos_, col, dat.Attr);

			}
			else
			{
				this.SetPosNormal(ae, ref dat);
			}
		}
	}
}
