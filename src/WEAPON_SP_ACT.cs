using UnityEngine;

/// <summary>
/// SHEILD is 0 and G_MITIGATION is 10, so LENGTH is 11.
/// </summary>
public enum WEAPON_SP_ACT
{
	NONE = -1,
	SHEILD, //シールド
	SHEILD_BREAK, //シールド破壊
	ANTI_HIT, //命中率無効
	DECOY,
	TOUGH, //耐久力ＵＰ
	ANTI_GRAPPLE, //確保妨害
	UNTI_SHOT,
	MULTIHIT, //マルチヒット
	P_MITIGATION,//物理ダメージ軽減
	E_MITIGATION,
	G_MITIGATION,

	LENGTH
}
