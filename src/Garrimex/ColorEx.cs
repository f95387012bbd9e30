using System.Runtime.InteropServices;
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// uint型とbyte4個を同じメモリに持つ色情報
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct ColorEx
	{
		/// <summary>
		/// uint型
		/// </summary>
		[FieldOffset(0)]
		public uint			v;

		/// <summary>
		/// アルファ
		/// </summary>
		[FieldOffset(0)]
		public byte			a;

		/// <summary>
		/// 青
		/// </summary>
		[FieldOffset(1)]
		public byte			b;

		/// <summary>
		/// 緑
		/// </summary>
		[FieldOffset(2)]
		public byte			g;

		/// <summary>
		/// 赤
		/// </summary>
		[FieldOffset(3)]
		public byte			r;

		/// <summary>
		/// 色をセットするコンストラクタ
		/// </summary>
		/// <param name="ir">赤</param>
		/// <param name="ig">緑</param>
		/// <param name="ib">青</param>
		/// <param name="ia">アルファ</param>
		public ColorEx(byte ir, byte ig, byte ib, byte ia)
		{
			// v is set only for definite assignment; the four byte writes below replace all of it.
			v = 0;
			r = ir;
			g = ig;
			b = ib;
			a = ia;
		}
		/// <summary>
		/// 色をセットするコンストラクタ
		/// </summary>
		/// <param name="ir">赤</param>
		/// <param name="ig">緑</param>
		/// <param name="ib">青</param>
		/// <param name="ia">アルファ</param>
		public ColorEx(float ir, float ig, float ib, float ia)
		{
			v = 0;
			// Channels are truncated, not rounded, and not clamped: 0.5 gives 127, and inputs
			// outside 0..1 do not saturate.
			r = (byte)(ir * 255.0f);
			g = (byte)(ig * 255.0f);
			b = (byte)(ib * 255.0f);
			a = (byte)(ia * 255.0f);
		}

		/// <summary>
		/// 色をuint型でセットするコンストラクタ
		/// </summary>
		/// <param name="iv">色の値</param>
		public ColorEx(uint iv)
		{
			// The bytes are cleared only for definite assignment; v replaces all four.
			r = g = b = a = 0;
			v = iv;
		}

		/// <summary>
		/// 白
		/// </summary>
		public static ColorEx	White = new ColorEx(0xffffffffu);

		/// <summary>
		/// 黒
		/// </summary>
		public static ColorEx	Black = new ColorEx(0x000000FFu);

		/// <summary>
		/// アルファ情報だけをセットする
		/// </summary>
		public static ColorEx Alpha(float a)
		{
			return new ColorEx(0xFF, 0xFF, 0xFF, (byte)(a * 255.0f));
		}
		/// <summary>
		/// アルファ情報だけをセットする
		/// </summary>
		public static ColorEx Alpha(byte a)
		{
			return new ColorEx(0xFF, 0xFF, 0xFF, a);
		}

		/// <summary>
		/// UnityEngineのColorに変換する
		/// </summary>
		public static implicit operator Color(ColorEx c)
		{
			// Each channel maps 0..255 to 0..1, so 255 gives exactly 1.
			return new Color(c.r * (1.0f / 255.0f), c.g * (1.0f / 255.0f), c.b * (1.0f / 255.0f), c.a * (1.0f / 255.0f));
		}
		public static implicit operator ColorEx(Color c)
		{
			return new ColorEx(c.r, c.g, c.b, c.a);
		}

		/// <summary>
		/// UnityEngineのColor32に変換する
		/// </summary>
		public static implicit operator Color32(ColorEx c)
		{
			return new Color32(c.r, c.g, c.b, c.a);
		}
		public static implicit operator ColorEx(Color32 c)
		{
			return new ColorEx(c.r, c.g, c.b, c.a);
		}

		/// <summary>
		/// uint型で取り出す
		/// </summary>
		public static explicit operator uint(ColorEx c)
		{
			// Because a sits at offset 0, the uint reads as 0xRRGGBBAA on little-endian machines;
			// so 0x000000FF is opaque black.
			return c.v;
		}
		/// <summary>
		/// uint型からセットする
		/// </summary>
		public static implicit operator ColorEx(uint v)
		{
			return new ColorEx(v);
		}

		/// <summary>
		/// 2色を乗算する
		/// </summary>
		public static ColorEx operator *(ColorEx c1, ColorEx c2)
		{
			// Multiplying by (c2 + 1) and shifting by 8 stands in for dividing by 255. 255 keeps a
			// channel whole and 0 clears it; 128 * 129 >> 8 gives 64.
			c1.r = (byte)(((uint)c1.r * ((uint)c2.r + 1)) >> 8);
			c1.g = (byte)(((uint)c1.g * ((uint)c2.g + 1)) >> 8);
			c1.b = (byte)(((uint)c1.b * ((uint)c2.b + 1)) >> 8);
			c1.a = (byte)(((uint)c1.a * ((uint)c2.a + 1)) >> 8);
			return c1;
		}
	};

}	// namespace Garrimex
