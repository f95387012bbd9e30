using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// 毎フレーム毎にイベントを呼び出す
	/// </summary>
	public class AeLayerEvent : AeLayer
	{
		public AeLayer.EventFunc Func;

		public AeLayerEvent() : base() { }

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
			// Runs once per Disp call, so it fires on each drawn frame and draws nothing.
			if (Func != null) Func();
		}
		public override EventFunc Event
		{
			get
			{
				return Func;
			}
			set { Func = value; }
		}
	}
}
