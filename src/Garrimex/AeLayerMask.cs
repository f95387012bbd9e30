/*
 * The constructor installs MaskStart as PreDisp. MaskStart places the quad, then starts, clears
 * and draws Tex into the mask. Disp draws nothing and only calls mask_.End.
 */
using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// ステンシル機能を使った表示切り替え
	/// </summary>
	public class AeLayerMask : AeLayerAtlas
	{
		Mask mask_ = new Mask();

		public AeLayerMask(Atlas.Texture tex = null)
			: base()
		{
			Tex = tex;
			this.PreDisp = MaskStart;
		}
		public void MaskStart(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (Tex != null)
			{
				SetPosAtlas(ae, ref dat);
				mask_.Start();
				mask_.Clear(1f);
				mask_.Disp(Tex, ref pos_, false);
			}
			else
			{
				this.SetPosNormal(ae, ref dat);
			}
		}

		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			mask_.End();
		}

	}
}
