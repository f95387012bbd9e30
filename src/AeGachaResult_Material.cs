/*
 * Numbers 24 result-screen parts, 0 to 23: the OK button, two result frames and their text, then
 * ten icon frames and ten material icons. OKBTN is 0 here but 3 in AeGachaResult_Event, so indexes
 * from one class do not fit the other.
 */
using UnityEngine;

public class AeGachaResult_Material{
	public const int		OKBTN						= 0;	// ボタンパーツ[OKボタン[共通黒]]
	public const int		RESULTFBASE1				= 1;	// 台地[結果枠]
	public const int		RESULTFBASE2				= 2;	// 台地[結果枠]
	public const int		RESULTFONT1					= 3;	// テキスト[結果枠]
	/// <summary>
	/// ICONFRAME01 to ICONFRAME10 run 4 to 13, so the frame for slot n is 3 + n; for example,
	/// ICONFRAME05 is 8.
	/// </summary>
	public const int		ICONFRAME01					= 4;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME02					= 5;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME03					= 6;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME04					= 7;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME05					= 8;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME06					= 9;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME07					= 10;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME08					= 11;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME09					= 12;	// アイコン[ガチャ画面用]
	public const int		ICONFRAME10					= 13;	// アイコン[ガチャ画面用]
	/// <summary>
	/// MATERIALTOP1 to MATERIALTOP10 run 14 to 23, ten past the matching frame; for example,
	/// MATERIALTOP5 is 18, which is ICONFRAME05 + 10.
	/// </summary>
	public const int		MATERIALTOP1				= 14;	// [素材アイコン]
	public const int		MATERIALTOP2				= 15;	// [素材アイコン]
	public const int		MATERIALTOP3				= 16;	// [素材アイコン]
	public const int		MATERIALTOP4				= 17;	// [素材アイコン]
	public const int		MATERIALTOP5				= 18;	// [素材アイコン]
	public const int		MATERIALTOP6				= 19;	// [素材アイコン]
	public const int		MATERIALTOP7				= 20;	// [素材アイコン]
	public const int		MATERIALTOP8				= 21;	// [素材アイコン]
	public const int		MATERIALTOP9				= 22;	// [素材アイコン]
	public const int		MATERIALTOP10				= 23;	// [素材アイコン]
}
