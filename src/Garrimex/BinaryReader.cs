/*
 * Reads a byte buffer sequentially. Pos starts at 0 and advances past each value read. Integers
 * are built little-endian, strings end in a zero byte or a zero char, and floats are copied byte
 * by byte through CastingFloat. There is no bounds or null handling: reading past the end throws
 * IndexOutOfRangeException, and reading from a missing file's null Data throws
 * NullReferenceException.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// BinaryBuilder が書いたバイナリを読む (整数はリトルエンディアン)
	/// </summary>
	public class BinaryReader
	{
		/// <summary>バイナリデータ (読み込めなかったら null)</summary>
		public byte[] Data { get; private set; }

		/// <summary>読み込み位置</summary>
		public int Pos;

		/// <summary>データのサイズ</summary>
		public int Size { get { return Data != null ? Data.Length : 0; } }

		public BinaryReader()
		{
		}

		public BinaryReader(byte[] data)
		{
			SetData(data);
		}

		/// <summary>
		/// パッケージ内 (Resources) のファイルを読む。無ければ Data は null
		/// </summary>
		public BinaryReader(string name)
		{
			TextAsset text = Resources.Load<TextAsset>(name);
			if (text != null)
			{
				SetData(text.bytes);
			}
		}

		/// <summary>データを差し替えて先頭から読む</summary>
		public void SetData(byte[] data)
		{
			Data = data;
			Pos = 0;
		}

		public byte GetByte()
		{
			// Reading past the end throws IndexOutOfRangeException, and Pos has already been
			// incremented at that point.
			return Data[Pos++];
		}

		public short GetShort()
		{
			// Example: bytes 0x34, 0x12 give 0x1234.
			short v = (short)(Data[Pos] | (Data[Pos + 1] << 8));
			Pos += 2;
			return v;
		}

		public int GetInt()
		{
			int v = Data[Pos] | (Data[Pos + 1] << 8) | (Data[Pos + 2] << 16) | (Data[Pos + 3] << 24);
			Pos += 4;
			return v;
		}

		public long GetLong()
		{
			// Casting to uint first keeps the low word's sign bit from filling the high 32 bits.
			long v = (uint)GetInt();
			v |= (long)GetInt() << 32;
			return v;
		}

		public float GetFloat()
		{
			// Read back in the byte order BinaryBuilder writes through CastingFloat.
			var val = new CastingFloat();
			val.d0 = Data[Pos];
			val.d1 = Data[Pos + 1];
			val.d2 = Data[Pos + 2];
			val.d3 = Data[Pos + 3];
			Pos += 4;
			return val.f;
		}

		/// <summary>
		/// ２バイト文字をNULLまで読む
		/// </summary>
		public string GetString()
		{
			var sb = new System.Text.StringBuilder();
			for (;;)
			{
				// Each char is two little-endian bytes. The zero terminator is consumed but not
				// appended.
				char c = (char)(Data[Pos] | (Data[Pos + 1] << 8));
				Pos += 2;
				if (c == 0)
				{
					break;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// １バイト文字をNULLまで読む
		/// </summary>
		public string GetStringAscii()
		{
			int start = Pos;
			while (Data[Pos] != 0)
			{
				Pos++;
			}
			string str = System.Text.Encoding.ASCII.GetString(Data, start, Pos - start);
			// Steps over the zero byte so the next read starts after the string.
			Pos++;
			return str;
		}
	}
}	// namespace Garrimex
