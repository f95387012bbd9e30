using UnityEngine;
using System.Reflection;	// typeof用

namespace Garrimex
{
	/// <summary>
	/// AeModelレイヤークラス
	/// </summary>
	public class AeLayerAe : AeLayer
	{
		public AePlayer Ae;
		public AeLayerAe(AePlayer ae = null)
		{
			Ae = ae;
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
			this.SetPosNormal(ae, ref dat);
			if (Ae != null)
			{
				// Centres the child on the quad, using the top edge for X and the left edge for Y.
				Ae.X = pos_.X0 + (pos_.X1 - pos_.X0) * 0.5f;
				Ae.Y = pos_.Y0 + (pos_.Y3 - pos_.Y0) * 0.5f;
				// 0.003921569 is 1/255, turning byte alpha into the 0–1 range; for example 255 × 1
				// × 1/255 gives 1.
				Ae.Alpha = dat.Color.a * ae.Alpha * 0.003921569f;
				Ae.Disp();
			}
		}

		public override AePlayer AePlayer
		{
			get
			{
				return Ae;
			}
			set { Ae = value; }
		}
	}
}
