using System.Runtime.InteropServices;
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// floatとbyte4個を同じメモリ領域に参照する
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct CastingFloat
	{
		/// <summary>
		/// float型
		/// </summary>
		[FieldOffset(0)]
		public float		f;

		/// <summary>
		/// byte型１つ目
		/// </summary>
		[FieldOffset(0)]
		public byte			d0;

		/// <summary>
		/// byte型２つ目
		/// </summary>
		[FieldOffset(1)]
		public byte			d1;

		/// <summary>
		/// byte型３つ目
		/// </summary>
		[FieldOffset(2)]
		public byte			d2;

		/// <summary>
		/// byte型４つ目
		/// </summary>
		[FieldOffset(3)]
		public byte			d3;

		/// <summary>
		/// byte4つをセットするコンストラクタ
		/// </summary>
		/// <param name="dat0">byte１つ目</param>
		/// <param name="dat1">byte２つ目</param>
		/// <param name="dat2">byte３つ目</param>
		/// <param name="dat3">byte４つ目</param>
		public CastingFloat(byte dat0, byte dat1, byte dat2, byte dat3)
		{
			// f shares its four bytes with d0..d3, so it is set only to satisfy struct definite
			// assignment; the byte writes that follow replace it.
			f = 0.0f;
			d0 = dat0;
			d1 = dat1;
			d2 = dat2;
			d3 = dat3;
		}

		/// <summary>
		/// Which byte lands in d0 follows the machine byte order; on little-endian hardware d0 is
		/// the lowest byte of f.
		/// </summary>
		public CastingFloat(float dat0)
		{
			// The bytes are cleared only for definite assignment; writing f afterwards replaces
			// all four.
			d0 = d1 = d2 = d3 = 0;
			f = dat0;
		}
	};

}	// namespace Garrimex
