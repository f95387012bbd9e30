/*
 * Numbers 22 rank-up result parts, 0 to 21: two backgrounds, two groups of member backgrounds, a
 * group of effect backgrounds and two star glows.
 */
using UnityEngine;

public class AeRoboRankUpResult{
	public const int		BG							= 0;	// 背景
	public const int		BGBLACK						= 1;	// 背景[黒]
	/// <summary>
	/// The letters P, T, U, K, N, R repeat in the same order in three groups of six that start at
	/// 2, 8 and 14. The same letter is 6 higher in each next group; for example, RANKUPRESULT_T is
	/// 3, RANKUPRESULT_T2 is 9 and EFRESULT_T is 15.
	/// </summary>
	public const int		RANKUPRESULT_P				= 2;	// メンバー背景[P]
	public const int		RANKUPRESULT_T				= 3;	// メンバー背景[T]
	public const int		RANKUPRESULT_U				= 4;	// メンバー背景[U]
	public const int		RANKUPRESULT_K				= 5;	// メンバー背景[K]
	public const int		RANKUPRESULT_N				= 6;	// メンバー背景[N]
	public const int		RANKUPRESULT_R				= 7;	// メンバー背景[R]
	public const int		RANKUPRESULT_P2				= 8;	// メンバー背景[P]
	public const int		RANKUPRESULT_T2				= 9;	// メンバー背景[T]
	public const int		RANKUPRESULT_U2				= 10;	// メンバー背景[U]
	public const int		RANKUPRESULT_K2				= 11;	// メンバー背景[K]
	public const int		RANKUPRESULT_N2				= 12;	// メンバー背景[N]
	public const int		RANKUPRESULT_R2				= 13;	// メンバー背景[R]
	public const int		EFRESULT_P					= 14;	// 演出メンバー背景[P]
	public const int		EFRESULT_T					= 15;	// 演出メンバー背景[T]
	public const int		EFRESULT_U					= 16;	// 演出メンバー背景[U]
	public const int		EFRESULT_K					= 17;	// 演出メンバー背景[K]
	public const int		EFRESULT_N					= 18;	// 演出メンバー背景[N]
	public const int		EFRESULT_R					= 19;	// 演出メンバー背景[R]
	public const int		EFSTARGLOW1					= 20;	// 演出スターグロウ[大]
	public const int		EFSTARGLOW2					= 21;	// 演出スターグロウ[小]
}
