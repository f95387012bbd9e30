/*
 * Byte-stream encoding used for the asset files, plus a 64-bit hash of the plain bytes. Each byte
 * is XORed with the previous encoded byte, starting from a fixed seed. It is then offset by a
 * counter that grows by 178 per byte, modulo 256, and Revert undoes both steps. All three methods
 * fold the plain bytes into an FNV-1 style hash. The value Convert returns for some data therefore
 * equals what Revert returns when decoding the result.
 */
using UnityEngine;
using System;
using Garrimex;

class SecretCode
{
	// 暗号化
	public static long Convert( byte[] data )
	{
		ulong prime = 14695981039346656037;
		byte plus = 0;
		byte left = 57;

		for ( int i = 0; i < data.Length; i++)
		{
			byte right = data[i];
			byte bin = (byte)( ( right ^ left ) + plus );
			data[ i ] = bin;
			// By operator precedence this is the shifted sum, which amounts to one multiplication
			// wrapping in 64 bits, XORed with the plain byte.
			prime = prime + ( prime << 1 ) + ( prime << 4 ) + ( prime << 5 ) + ( prime << 7 ) + ( prime << 8 ) + ( prime << 40 ) ^ right;
			left = bin;
			plus += 178;
		}

		return (long)prime;
	}

	// 解除
	public static long Revert( byte[] srcbin, byte[] dstbin )
	{
		ulong prime = 14695981039346656037;
		byte plus = 0;
		byte left = 57;

		for ( int i = 0; i < srcbin.Length; i++)
		{
			byte right = srcbin[i];
			// Reads the encoded byte before writing, so srcbin and dstbin may be the same array;
			// left carries that encoded byte into the next step.
			byte bin = (byte)( left ^ ( right - plus ) );
			dstbin[ i ] = bin;
			prime = prime + ( prime << 1 ) + ( prime << 4 ) + ( prime << 5 ) + ( prime << 7 ) + ( prime << 8 ) + ( prime << 40 ) ^ bin;
			left = right;
			plus += 178;
		}

		return (long)prime;
	}

	// ハッシュ取得
	public static long GetHash( byte[] data )
	{
		// FNV-1
		ulong prime = 14695981039346656037;
		byte plus = 0;
		byte left = 57;

		for ( int i = 0; i < data.Length; i++)
		{
			byte right = data[i];
			// Same steps as Revert without storing the output, so it hashes the decoded form of
			// already encoded data.
			byte bin = (byte)( left ^ ( right - plus ) );
			prime = prime + ( prime << 1 ) + ( prime << 4 ) + ( prime << 5 ) + ( prime << 7 ) + ( prime << 8 ) + ( prime << 40 ) ^ bin;
			left = right;
			plus += 178;
		}

		return (long)prime;
	}
}
