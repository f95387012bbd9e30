using UnityEngine;
using System.Text;
using System;

/// <summary>
/// 数値クラス
/// </summary>
public class Number
{
	/// <summary>
	/// 整数を各桁毎に分割する
	/// </summary>
	/// <param name="number">整数</param>
	/// <param name="buf">各桁バッファ</param>
	/// <returns>桁数</returns>
	public static int Analysis( int number, ref int[] buf )
	{
		// Fills buf with the lowest digit first and returns how many digits are significant. For
		// example, 305 with a length-4 buffer gives {5,0,3,0} and 3. Digits beyond the buffer
		// length are dropped, and zero or negative input gives 0 with every digit set to zero.
		int deg = 0;
		for( int i = 0; i < buf.Length; i ++ ) {
			if( number > 0 ) {
				buf[i] = number % 10;
				number /= 10;
				deg ++;
			} else {
				buf[i] = 0;
			}
		}
		return deg;
	}

	private static string[] FullPitch = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

	/// <summary>
	/// 全角に変換
	/// </summary>
	/// <param name="number">整数</param>
	/// <param name="degit">桁数</param>
	/// <returns>全角文字列</returns>
	public static string ToFullPitch( int number, int degit )
	{
		StringBuilder sb = new StringBuilder();
		int[] buf = new int[ degit ];
		Analysis( number, ref buf );
		// Leading zeros become full-width spaces. For example, 42 with 4 digits gives two spaces
		// followed by the full-width 4 and 2. A value of 0 becomes all spaces.
		bool first = false;
		for( int i = buf.Length - 1; i >= 0; i -- ) {
			if( first ) {
				sb.Append( FullPitch[ buf[i] ] );
			} else if( buf[i] != 0 ) {
				sb.Append( FullPitch[ buf[i] ] );
				first = true;
			} else {
				sb.Append( "　" );
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// 文字列をlong型整数に変換
	/// </summary>
	/// <param name="number">文字列</param>
	/// <returns>変換した値</returns>
	public static long ToLong( string number )
	{
		long ret = 0;
		try {
			ret = long.Parse( number );
		} catch( FormatException exc ) {
			Debug.LogError( "Number.ToLong: string=" + number + " error=" + exc.Message );
		}
		return ret;
	}

	/// <summary>
	/// 文字列をlong型整数に変換
	/// </summary>
	/// <param name="number">文字列</param>
	/// <param name="max">上限値</param>
	/// <returns>変換した値</returns>
	public static long ToLong( string number, long max )
	{
		long ret = ToLong( number );
		ret = ( ret > max ) ? max : ret;
		return ret;
	}

	/// <summary>
	/// 文字列をlong型整数に変換
	/// </summary>
	/// <param name="number">文字列</param>
	/// <param name="min">下限値</param>
	/// <param name="max">上限値</param>
	/// <returns>変換した値</returns>
	public static long ToLong( string number, long min, long max )
	{
		long ret = ToLong( number );
		// The minimum is applied before the maximum, so if min is greater than max the result is
		// max.
		ret = ( ret < min ) ? min : ret;
		ret = ( ret > max ) ? max : ret;
		return ret;
	}
}
