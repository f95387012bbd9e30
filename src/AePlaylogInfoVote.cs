/*
 * Gives names to 194 integer constants, valued 0 through 193 in declaration order with no gaps or
 * repeats. Each names one element of a play-log screen: vote and ranking figures, login, mission
 * and battle counts, resources, star badges, level and experience, frame lines, a name-change
 * button and the user name. The class holds no state and no methods. Every value follows from its
 * position, so inserting or removing an entry renumbers every entry after it.
 */
using UnityEngine;

/// <summary>
/// Every member is const, so it is read through the class name without an instance, and its value
/// is compiled into each place that uses it.
/// </summary>
public class AePlaylogInfoVote{

	/// <summary>
	/// The vote-ranking block spans 0 to 27. It holds three text labels, then four runs of six
	/// numbered slots counted down from 6 to 1, then the single unit mark at 27.
	/// </summary>
	public const int VOTERANKINGLABEL3 = 0;			// テキスト投票ランキングラベル3
	public const int VOTERANKINGLABEL2 = 1;			// テキスト投票ランキングラベル2
	public const int VOTERANKINGLABEL1 = 2;			// テキスト投票ランキングラベル1
	/// <summary>
	/// In each six-slot run the suffix counts down while the value counts up. For the rank font,
	/// digit n is 9 - n, so VOTERANKINGRANKFONT6 is 3 and VOTERANKINGRANKFONT1 is 8.
	/// </summary>
	public const int VOTERANKINGRANKFONT6 = 3;		// 投票ランキングフォント6
	public const int VOTERANKINGRANKFONT5 = 4;		// 投票ランキングフォント5
	public const int VOTERANKINGRANKFONT4 = 5;		// 投票ランキングフォント4
	public const int VOTERANKINGRANKFONT3 = 6;		// 投票ランキングフォント3
	public const int VOTERANKINGRANKFONT2 = 7;		// 投票ランキングフォント2
	public const int VOTERANKINGRANKFONT1 = 8;		// 投票ランキングフォント1
	/// <summary>
	/// Here slot n is 15 - n, so VOTERANKING6 is 9 and VOTERANKING1 is 14.
	/// </summary>
	public const int VOTERANKING6 = 9;				// フォント6
	public const int VOTERANKING5 = 10;				// フォント5
	public const int VOTERANKING4 = 11;				// フォント4
	public const int VOTERANKING3 = 12;				// フォント3
	public const int VOTERANKING2 = 13;				// フォント2
	public const int VOTERANKING1 = 14;				// フォント1
	/// <summary>
	/// SG slot n is 21 - n and UNIT slot n is 27 - n. SG1 at 20 sits just before UNIT6 at 21, which
	/// keeps the block contiguous.
	/// </summary>
	public const int VOTERANKINGSG6 = 15;			// 6
	public const int VOTERANKINGSG5 = 16;			// 5
	public const int VOTERANKINGSG4 = 17;			// 4
	public const int VOTERANKINGSG3 = 18;			// 3
	public const int VOTERANKINGSG2 = 19;			// 2
	public const int VOTERANKINGSG1 = 20;			// 1
	public const int VOTERANKINGUNIT6 = 21;			// 6
	public const int VOTERANKINGUNIT5 = 22;			// 5
	public const int VOTERANKINGUNIT4 = 23;			// 4
	public const int VOTERANKINGUNIT3 = 24;			// 3
	public const int VOTERANKINGUNIT2 = 25;			// 2
	public const int VOTERANKINGUNIT1 = 26;			// 1
	/// <summary>
	/// This closes the vote-ranking block. The user-ranking block repeats its 28-entry layout
	/// exactly 40 higher, so 27 here becomes USERANKINGFONT at 67.
	/// </summary>
	public const int VOTERANKINGFONT = 27;			// 票
	/// <summary>
	/// The vote-count block runs 28 to 33: three labels, the value, then UNIT and FONT. UNIT and
	/// FONT carry the same counter word and differ only in value.
	/// </summary>
	public const int VOTELABEL3 = 28;				// テキスト投票数ラベル3
	public const int VOTELABEL2 = 29;				// テキスト投票数ラベル2
	public const int VOTELABEL1 = 30;				// テキスト投票数ラベル1
	public const int VOTE = 31;						// 投票数
	public const int VOTEUNIT = 32;					// 枚
	public const int VOTEFONT = 33;					// 枚
	/// <summary>
	/// The total-votes block, 34 to 39, copies the vote-count layout shifted by 6, so VOTE at 31
	/// maps to GETVOTE at 37.
	/// </summary>
	public const int GETVOTELABEL3 = 34;			// テキスト総獲得票数ラベル3
	public const int GETVOTELABEL2 = 35;			// テキスト総獲得票数ラベル2
	public const int GETVOTELABEL1 = 36;			// テキスト総獲得票数ラベル1
	public const int GETVOTE = 37;					// 総獲得票数
	public const int GETVOTEUNIT = 38;				// 枚
	public const int GETVOTEFONT = 39;				// 枚
	/// <summary>
	/// Each user-ranking entry equals its vote-ranking counterpart plus 40, so USERANKINGSG1 is 20
	/// + 40 = 60.
	/// </summary>
	public const int USERANKINGLABEL3 = 40;			// テキスト順位ラベル3
	public const int USERANKINGLABEL2 = 41;			// テキスト順位ラベル2
	public const int USERANKINGLABEL1 = 42;			// テキスト順位ラベル1
	public const int USERANKINGRANKFONT6 = 43;		// 順位フォント6
	public const int USERANKINGRANKFONT5 = 44;		// 順位フォント5
	public const int USERANKINGRANKFONT4 = 45;		// 順位フォント4
	public const int USERANKINGRANKFONT3 = 46;		// 順位フォント3
	public const int USERANKINGRANKFONT2 = 47;		// 順位フォント2
	public const int USERANKINGRANKFONT1 = 48;		// 順位フォント1
	public const int USERANKING6 = 49;				// フォント6
	public const int USERANKING5 = 50;				// フォント5
	public const int USERANKING4 = 51;				// フォント4
	public const int USERANKING3 = 52;				// フォント3
	public const int USERANKING2 = 53;				// フォント2
	public const int USERANKING1 = 54;				// フォント1
	public const int USERANKINGSG6 = 55;			// 6
	public const int USERANKINGSG5 = 56;			// 5
	public const int USERANKINGSG4 = 57;			// 4
	public const int USERANKINGSG3 = 58;			// 3
	public const int USERANKINGSG2 = 59;			// 2
	public const int USERANKINGSG1 = 60;			// 1
	public const int USERANKINGUNIT6 = 61;			// 6
	public const int USERANKINGUNIT5 = 62;			// 5
	public const int USERANKINGUNIT4 = 63;			// 4
	public const int USERANKINGUNIT3 = 64;			// 3
	public const int USERANKINGUNIT2 = 65;			// 2
	public const int USERANKINGUNIT1 = 66;			// 1
	public const int USERANKINGFONT = 67;			// 位
	/// <summary>
	/// The MVP block (68 to 74) and the damage block (75 to 81) hold seven entries each. The extra
	/// entry is an SG slot between the value and the unit.
	/// </summary>
	public const int MVPLABEL3 = 68;				// テキストMVP数ラベル3
	public const int MVPLABEL2 = 69;				// テキストMVP数ラベル2
	public const int MVPLABEL1 = 70;				// テキストMVP数ラベル1
	public const int MVP = 71;						// MVP数
	public const int MVPSG = 72;					// $
	public const int MVPUNIT = 73;					// 回
	public const int MVPFONT = 74;					// 回
	public const int DAMAGELABEL3 = 75;				// テキスト累計ダメージラベル3
	public const int DAMAGELABEL2 = 76;				// テキスト累計ダメージラベル2
	public const int DAMAGELABEL1 = 77;				// テキスト累計ダメージラベル1
	public const int DAMAGE = 78;					// 累計ダメージ
	public const int DAMAGESG = 79;					// $
	public const int DAMAGEUNIT = 80;				// 枚
	public const int DAMAGEFONT = 81;				// 枚
	/// <summary>
	/// Total login starts at 82 here, and six six-entry blocks follow in steps of 6: continuous
	/// login at 88, missions at 94, battle wins at 100, sorties at 106 and battles at 112, ending
	/// at 117.
	/// </summary>
	public const int TOTALLOGINLABEL3 = 82;			// テキスト総ログイン日数ラベル3
	public const int TOTALLOGINLABEL2 = 83;			// テキスト総ログイン日ラベル2
	public const int TOTALLOGINLABEL1 = 84;			// テキスト総ログイン日数ラベル1
	public const int TOTALLOGIN = 85;				// 総ログイン日数
	public const int TOTALLOGINUNIT = 86;			// 日
	public const int TOTALLOGINFONT = 87;			// 日
	public const int CONTINUELOGINLABEL3 = 88;		// テキスト連続ログインラベル3
	public const int CONTINUELOGINLABEL2 = 89;		// テキスト連続ログイン日ラベル2
	public const int CONTINUELOGINLABEL1 = 90;		// テキスト連続ログイン日数ラベル1
	public const int CONTINUELOGIN = 91;			// 連続ログイン日数
	public const int CONTINUELOGINUNIT = 92;		// 日
	public const int CONTINUELOGINFONT = 93;		// 日
	public const int MISSIONLABEL3 = 94;			// テキストミッションラベル3
	public const int MISSIONLABEL2 = 95;			// テキストミッション数ラベル2
	public const int MISSIONLABEL1 = 96;			// テキストミッション数ラベル1
	public const int MISSION = 97;					// ミッション数
	public const int MISSIONUNIT = 98;				// 回
	public const int MISSIONFONT = 99;				// 回
	public const int BATTLEWINLABEL3 = 100;			// テキスト総勝利保安官ラベル3
	public const int BATTLEWINLABEL2 = 101;			// テキスト総勝利保安官数ラベル2
	public const int BATTLEWINLABEL1 = 102;			// テキスト総勝利保安官数ラベル1
	public const int BATTLEWIN = 103;				// 総勝利保安官数
	public const int BATTLEWINUNIT = 104;			// 回
	public const int BATTLEWINFONT = 105;			// 回
	public const int SALLYLABEL3 = 106;				// テキスト総出撃回数ラベル3
	public const int SALLYLABEL2 = 107;				// テキスト総出撃回数ラベル2
	public const int SALLYLABEL1 = 108;				// テキスト総出撃回数ラベル1
	public const int SALLY = 109;					// 総出撃回数
	public const int SALLYUNIT = 110;				// 回
	public const int SALLYFONT = 111;				// 回
	public const int BATTLELABEL3 = 112;			// テキスト総バトル数ラベル3
	public const int BATTLELABEL2 = 113;			// テキスト総バトル数ラベル2
	public const int BATTLELABEL1 = 114;			// テキスト総バトル数ラベル1
	public const int BATTLE = 115;					// 総バトル数
	public const int BATTLEUNIT = 116;				// 回
	public const int BATTLEFONT = 117;				// 回
	/// <summary>
	/// The resource blocks have no third label, so each holds five entries (two labels, icon,
	/// value, FONT). Nanomachine starts at 118, graviton at 123, photon at 128 and rare metal at
	/// 133.
	/// </summary>
	public const int NANOMACHINELABEL2 = 118;		// テキストナノマシンラベル2
	public const int NANOMACHINELABEL1 = 119;		// テキストナノマシンラベル1
	public const int ICONNANOMACHINE = 120;			// アイコンナノマシン
	public const int NANOMACHINE = 121;				// ナノマシン
	public const int NANOMACHINEFONT = 122;			// ナノマシン
	public const int GRAVITONLABEL2 = 123;			// テキストグラヴィトンラベル2
	public const int GRAVITONLABEL1 = 124;			// テキストグラヴィトンラベル1
	public const int ICONGRAVITON = 125;			// アイコングラヴィトン
	public const int GRAVITON = 126;				// グラヴィトン
	public const int GRAVITONFONT = 127;			// グラヴィトン
	public const int PHOTONLABEL2 = 128;			// テキストフォトンラベル2
	public const int PHOTONLABEL1 = 129;			// テキストフォトンラベル1
	public const int ICONPHOTON = 130;				// アイコンフォトン
	public const int PHOTON = 131;					// フォトン
	public const int PHOTONFONT = 132;				// フォトン
	public const int RAREMETALLABEL2 = 133;			// テキストレアメタルラベル2
	public const int RAREMETALLABEL1 = 134;			// テキストレアメタルラベル1
	public const int ICONRAREMETAL = 135;			// アイコンレアメタル
	public const int RAREMETAL = 136;				// レアメタル
	public const int RAREMETALFONT = 137;			// レアメタル
	/// <summary>
	/// The total-resource group, 138 to 141, has three labels and a FONT but no value entry.
	/// </summary>
	public const int RESOURCELABEL3 = 138;			// テキスト総保有資源ラベル3
	public const int RESOURCELABEL2 = 139;			// テキスト総保有資源ラベル2
	public const int RESOURCELABEL1 = 140;			// テキスト総保有資源ラベル1
	public const int RESOURCEFONT = 141;			// 総保有資源
	public const int HINTFONT2 = 142;				// 説明文2
	public const int HINTLINE10 = 143;				// 枠線10
	public const int HINTLINE9 = 144;				// 枠線9
	public const int HINTLINE8 = 145;				// 枠線8
	public const int HINTLINE7 = 146;				// 枠線7
	public const int HINTLINE6 = 147;				// 枠線6
	public const int HINTTEXT2 = 148;				// テキスト説明文1
	/// <summary>
	/// The paid and free star-badge blocks, 149 to 158, take five entries each: two labels, value,
	/// UNIT and FONT. The total group at 159 to 162 then adds three labels and a FONT.
	/// </summary>
	public const int STARBADGEBUYLABEL2 = 149;		// テキスト星章課金ラベル2
	public const int STARBADGEBUYLABEL1 = 150;		// テキスト星章課金ラベル1
	public const int STARBADGEBUY = 151;			// 星章課金
	public const int STARBADGEBUYUNIT = 152;		// ¥
	public const int STARBADGEBUYFONT = 153;		// ¥
	public const int STARBADGEFREELABEL2 = 154;		// テキスト星章無料ラベル2
	public const int STARBADGEFREELABEL1 = 155;		// テキスト星章無料ラベル1
	public const int STARBADGEFREE = 156;			// 星章無料
	public const int STARBADGEFREEUNIT = 157;		// ¥
	public const int STARBADGEFREEFONT = 158;		// ¥
	public const int STARBADGELABEL3 = 159;			// テキスト総保有星章ラベル3
	public const int STARBADGELABEL2 = 160;			// テキスト総保有星章ラベル2
	public const int STARBADGELABEL1 = 161;			// テキスト総保有星章ラベル1
	public const int STARBADGEFONT = 162;			// 星章情報
	public const int HINTFONT = 163;				// 説明文
	public const int HINTLINE5 = 164;				// 枠線5
	public const int HINTLINE4 = 165;				// 枠線4
	public const int HINTLINE3 = 166;				// 枠線3
	public const int HINTLINE2 = 167;				// 枠線2
	public const int HINTLINE1 = 168;				// 枠線1
	public const int HINTTEXT = 169;				// テキスト説明文
	/// <summary>
	/// The level and experience entries occupy 170 to 176, between the first hint group and the
	/// frame lines.
	/// </summary>
	public const int EXP = 170;						// 経験値
	public const int EXP2 = 171;					// /
	public const int EXPNEXTFONT = 172;				// 次のレベルまで
	public const int EXPFRAME = 173;				// 経験値枠
	public const int EXPBAR = 174;					// 経験値バー
	public const int LV = 175;						// レベル
	public const int LVFONT = 176;					// レベル文字
	/// <summary>
	/// Frame lines run from 15 down to 1, so LINE n is 192 - n: LINE15 is 177 and LINE1 is 191.
	/// </summary>
	public const int LINE15 = 177;					// 枠線15
	public const int LINE14 = 178;					// 枠線14
	public const int LINE13 = 179;					// 枠線13
	public const int LINE12 = 180;					// 枠線12
	public const int LINE11 = 181;					// 枠線11
	public const int LINE10 = 182;					// 枠線10
	public const int LINE9 = 183;					// 枠線9
	public const int LINE8 = 184;					// 枠線8
	public const int LINE7 = 185;					// 枠線7
	public const int LINE6 = 186;					// 枠線6
	public const int LINE5 = 187;					// 枠線5
	public const int LINE4 = 188;					// 枠線4
	public const int LINE3 = 189;					// 枠線3
	public const int LINE2 = 190;					// 枠線2
	public const int LINE1 = 191;					// 枠線1
	public const int CHANGEBTN = 192;				// 名前変更ボタン
	/// <summary>
	/// At 193 this is the highest value, so the class numbers 194 elements in all.
	/// </summary>
	public const int USERNAME = 193;				// ユーザー名

}
