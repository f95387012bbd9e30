using UnityEngine;

public class AeScrapEffect{
	/// <summary>
	/// EFFECT and RESULT are label indices in their own numbering. They overlap BACKBLACK and
	/// RESULTWINC at 0 and 1.
	/// </summary>
	public const int		EFFECT						= 0;	// EFFECTラベル用
	public const int		RESULT						= 1;	// 演出ラベル用
	/// <summary>
	/// Layer indices from here on. The nine RESULTWIN pieces go center, then outer edges and
	/// corners.
	/// </summary>
	public const int		BACKBLACK					= 0;	// 背景[黒ベース]
	public const int		RESULTWINC					= 1;	// 演出[結果[窓中]]
	public const int		RESULTWINRB					= 2;	// 演出[結果[窓右下]]
	public const int		RESULTWINB					= 3;	// 演出[結果[窓下]]
	public const int		RESULTWINLB					= 4;	// 演出[結果[窓左下]]
	public const int		RESULTWINR					= 5;	// 演出[結果[窓右]]
	public const int		RESULTWINL					= 6;	// 演出[結果[窓左]]
	public const int		RESULTWINRT					= 7;	// 演出[結果[窓右上]]
	public const int		RESULTWINT					= 8;	// 演出[結果[窓上]]
	public const int		RESULTWINLT					= 9;	// 演出[結果[窓左上]]
	public const int		RESULTLINE4					= 10;	// 演出[結果[線ﾊﾟﾀ]]
	public const int		RESULTLINE3					= 11;	// 演出[結果[線ﾊﾟﾀ]]
	public const int		RESULTLINE2					= 12;	// 演出[結果[線ﾊﾟﾀ]]
	public const int		RESULTLINE1					= 13;	// 演出[結果[線ﾊﾟﾀ]]
	/// <summary>
	/// The ten numbered material frames come first, at 14 to 23, followed by the four named
	/// material frames, at 24 to 27, in the same order as the materials at 52 to 55.
	/// </summary>
	public const int		RESULTFRAMEMATERIAL01		= 14;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL02		= 15;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL03		= 16;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL04		= 17;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL05		= 18;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL06		= 19;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL07		= 20;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL08		= 21;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL09		= 22;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEMATERIAL10		= 23;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMENANOMACHINE		= 24;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEGRAVITON			= 25;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMEPHOTON			= 26;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTFRAMERAREMETAL		= 27;	// 演出[結果[ﾌﾚｰﾑ
	public const int		RESULTPLATEMATERIAL			= 28;	// 演出[結果[ﾌﾟﾚｰﾄ素]
	public const int		RESULTPLATERESOURCE			= 29;	// 演出[結果[ﾌﾟﾚｰﾄ素]
	public const int		RESULTTITLE					= 30;	// 演出[結果[ﾀｲﾄﾙ]]
	public const int		NEXTBUTTON					= 31;	// 演出[結果[○で戻る]]
	/// <summary>
	/// Material slot n is at layer 31 + n, so MATERIAL20 is 51.
	/// </summary>
	public const int		MATERIAL01					= 32;	// 素材パーツ[１]
	public const int		MATERIAL02					= 33;	// 素材パーツ[２]
	public const int		MATERIAL03					= 34;	// 素材パーツ[３]
	public const int		MATERIAL04					= 35;	// 素材パーツ[４]
	public const int		MATERIAL05					= 36;	// 素材パーツ[５]
	public const int		MATERIAL06					= 37;	// 素材パーツ[６]
	public const int		MATERIAL07					= 38;	// 素材パーツ[７]
	public const int		MATERIAL08					= 39;	// 素材パーツ[８]
	public const int		MATERIAL09					= 40;	// 素材パーツ[９]
	public const int		MATERIAL10					= 41;	// 素材パーツ[１０]
	public const int		MATERIAL11					= 42;	// 素材パーツ[１１]
	public const int		MATERIAL12					= 43;	// 素材パーツ[１２]
	public const int		MATERIAL13					= 44;	// 素材パーツ[１３]
	public const int		MATERIAL14					= 45;	// 素材パーツ[１４]
	public const int		MATERIAL15					= 46;	// 素材パーツ[１５]
	public const int		MATERIAL16					= 47;	// 素材パーツ[１６]
	public const int		MATERIAL17					= 48;	// 素材パーツ[１７]
	public const int		MATERIAL18					= 49;	// 素材パーツ[１８]
	public const int		MATERIAL19					= 50;	// 素材パーツ[１９]
	public const int		MATERIAL20					= 51;	// 素材パーツ[２０]
	public const int		NANOMACHINE					= 52;	// ナノマシン
	public const int		GRAVITON					= 53;	// グラビトン
	public const int		PHOTON						= 54;	// フォトン
	public const int		RAREMETAL					= 55;	// レアメタル
	/// <summary>
	/// The FACTORYBG4 entries are not in numeric order. 7 to 12 come before 1 to 6.
	/// </summary>
	public const int		FACTORYBG4_7				= 56;	// レイヤー1
	public const int		FACTORYBG4_8				= 57;	// [レイヤー1
	public const int		FACTORYBG4_9				= 58;	// [レイヤー1
	public const int		FACTORYBG4_10				= 59;	// [レイヤー1
	public const int		FACTORYBG4_11				= 60;	// [レイヤー1
	public const int		FACTORYBG4_12				= 61;	// [レイヤー1
	public const int		FACTORYBG4_1				= 62;	// レイヤー1
	public const int		FACTORYBG4_2				= 63;	// [レイヤー1
	public const int		FACTORYBG4_3				= 64;	// [レイヤー1
	public const int		FACTORYBG4_4				= 65;	// [レイヤー1
	public const int		FACTORYBG4_5				= 66;	// [レイヤー1
	public const int		FACTORYBG4_6				= 67;	// [レイヤー1
	public const int		BACKBLACK3					= 68;	// 背景[黒・暗
	/// <summary>
	/// The PARTICLE index order is by row, 1 to 4, then by column, 4 down to 1. It ends with 4_4,
	/// at 85.
	/// </summary>
	public const int		PARTICLE54					= 69;	// パーティクル[5_4
	public const int		PARTICLE53					= 70;	// パーティクル[5_3
	public const int		PARTICLE52					= 71;	// パーティクル[5_2
	public const int		PARTICLE5					= 72;	// パーティクル[5
	public const int		PARTICLE4_1					= 73;	// パーティクル[4_1
	public const int		PARTICLE3_1					= 74;	// パーティクル[3_1
	public const int		PARTICLE2_1					= 75;	// パーティクル[2_1
	public const int		PARTICLE1_1					= 76;	// パーティクル[1_1
	public const int		PARTICLE4_2					= 77;	// パーティクル[4_2
	public const int		PARTICLE3_2					= 78;	// パーティクル[3_2
	public const int		PARTICLE2_2					= 79;	// パーティクル[2_2
	public const int		PARTICLE1_2					= 80;	// パーティクル[1_2
	public const int		PARTICLE4_3					= 81;	// パーティクル[4_3
	public const int		PARTICLE3_3					= 82;	// パーティクル[3_3
	public const int		PARTICLE2_3					= 83;	// パーティクル[2_3
	public const int		PARTICLE1_3					= 84;	// パーティクル[1_3
	public const int		PARTICLE4_4					= 85;	// パーティクル[4_4
}
