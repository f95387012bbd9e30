/*
 * Builds a byte array by appending values. Integers are written low byte first, strings as
 * two-byte character codes followed by a two-byte zero, and GetArray returns a new array holding
 * the bytes so far.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Garrimex {
public class BinaryBuilder
{
	/// <summary>バイナリデータ</summary>
	List<byte>	data_;

	public BinaryBuilder()
	{
		data_ = new List<byte>();
	}

	public void Clear()
	{
		data_.Clear();
	}

	public void Add( bool v )
	{
		byte d = v ? (byte)1 : (byte)0;
		data_.Add( d );
	}

	public void Add( byte v )
	{
		data_.Add( v );
	}

	public void Add( short v )
	{
		// Low byte first: for example, 0x1234 is written as 34 12.
		for ( int i = 0; i < 2; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	public void Add( ushort v )
	{
		for ( int i = 0; i < 2; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	public void Add( int v )
	{
		// For example, 0x12345678 is written as 78 56 34 12.
		for ( int i = 0; i < 4; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	public void Add( uint v )
	{
		for ( int i = 0; i < 4; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	public void Add( long v )
	{
		for ( int i = 0; i < 8; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	public void Add( float v )
	{
		var val = new CastingFloat();
		val.f = (float)v;
		data_.Add( val.d0 );
		data_.Add( val.d1 );
		data_.Add( val.d2 );
		data_.Add( val.d3 );
	}
	
	/// <summary>2byte書き込みを使用</summary>
	public void Add( char v )
	{
		for ( int i = 0; i < 2; i++ ) {
			data_.Add( (byte)v );
			v >>= 8;
		}
	}

	/// <summary>
	/// ２バイト文字を書き込み、最後にNULLを書き込んで終わる
	/// </summary>
	public void Add( string str )
	{
		// Each character takes two bytes, low byte first. For example, "AB" is written as 41 00 42
		// 00 00 00.
		foreach ( var c in str ) {
			data_.Add( (byte)c );
			data_.Add( (byte)( c >> 8 ) );
		}
		data_.Add( (byte)0 );
		data_.Add( (byte)0 );
	}

	/// <summary>バイナリ配列として取り出す</summary>
	public byte[] GetArray()
	{
		return (byte[])data_.ToArray();
	}
}

}
