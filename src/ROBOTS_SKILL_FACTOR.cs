//スキル補正種類	
public enum ROBOTS_SKILL_FACTOR
{
	/// <summary>
	/// Values are positional from 0; inserting or reordering entries shifts every later value, so
	/// new entries belong just before LENGTH.
	/// </summary>
	NONE = -1,
	ATK_PLUS_PYISICAL   ,	//	ATK+     物理
	ATK_PLUS_ENERGY     ,	//	ATK+     エネルギー
	ATK_PLUS_GRAVITY    ,	//	ATK+     重力
	ATK_PLUS_MELEE      ,	//	ATK+     格闘
	ATK_PLUS_SHOOT      ,	//	ATK+     射撃
	ATK_PLUS_SP         ,	//	ATK+     特殊
	RANGE_PLUS_MELEE    ,	//	射程+    格闘
	RANGE_PLUS_SHOOT    ,	//	射程+    射撃
	HIT_PLUS_NEAR       ,	//	命中+    近
	HIT_PLUS_MID        ,	//	命中+    中
	HIT_PLUS_FAR        ,	//	命中+    遠
	RANGE_ATTACK_PLUS   ,	//	レンジ攻撃ボーナス
	BIT_PLUS            ,	//	BIT-ATK+
	MAIN_ATTACK_PLUS    ,	//	メイン攻撃
	SUB_ATTACK_PLUS     ,	//	サブ攻撃
	RINK_PLUS           ,	//	リンク効果
	BOSS_KILLER         ,	//	ボスキラー+
	CHARGE_QUICK_MAIN   ,	//	高速チャージメイン
	CHARGE_QUICK_SUB    ,	//	高速チャージサブ
	CHARGE_SLOW_MAIN    ,	//	低速チャージメイン
	CHARGE_SLOW_SUB     ,	//	低速チャージサブ
	DEF_PLUS_PYISICAL   ,	//	DEF+     物理
	DEF_PLUS_ENERGY     ,	//	DEF+     エネルギー
	DEF_PLUS_GRAVITY    ,	//	DEF+     重力
	DMG_RESIST_MELEE    ,	//	DMGレジスト    格闘
	DMG_RESIST_SHOOT    ,	//	DMGレジスト  射撃　
	EVA_PLUS_NEAR       ,	//	回避+    近
	EVA_PLUS_MID        ,	//	回避+    中
	EVA_PLUS_FAR        ,	//	回避+    遠
	SHIELD_PLUS         ,	//	シールド+
	DECOY_PLUS          ,	//	デコイ+
	SCOUT_SEARCH        ,	//	SCOUT+   索敵
	SCOUT_PLUS_RADER    ,	//	SCOUT+   レーダー
	SCOUT_PLUS_ENHANCE  ,	//	SCOUT+   強化
	SCOUT_EXTEND        ,
	HATE_DOWN           ,
	STEALTH				,	//	ステルス効果
	SAVE_NANOMACHINES   ,	//	ナノマシン節約
	SAVE_RAREMETALS     ,	//	レアメタル節約
	SAVE_PHOTONS        ,	//	光子節約
	SAVE_GRAVITONS      ,	//	重力子子節約 
	SAVE_REPAIR         ,	//	修理費
	MVP_POINT_UP        ,	//	MVP ポイントアップ
	SAFETY_FATIGUE      ,	//	疲労減少
	SAFETY_LIFE         ,	//	生存率上昇
	FIRST_ATK_PLUS      ,
	FIRST_ARMOR_PLUS    ,
	FINAL_HIT_PLUS      ,
	FINAL_EVA_PLUS      ,
	/// <summary>
	/// The numbers in these comments are the thresholds this factor is described with.
	/// </summary>
	SYSTEM_AMP_A        ,	//	残HP = 30, 補正vs50%以下
	SYSTEM_AMP_B        ,	//	残HP = 50, 補正vs75%以下
	PINCH_ATK_PLUS      ,
	PINCH_HIT_PLUS      ,
	PINCH_DEF_PLUS      ,
	PINCH_EVA_PLUS      ,
	FATIGUE_HIGH_PLUS   ,	//	jRATE = 50 
	FATIGUE_LOW_PLUS    ,	//	jRATE = 25
	FULL_MOON_PLUS      ,	//	環境補正
	NEW_MOON_PLUS       ,	//	環境補正
	FRIEND_ATK_PLUS     ,
	FRIEND_HIT_PLUS     ,
	LENGTH              ,
};
