using UnityEngine;

/// <summary>
/// With NONE at -1, MELEE is 0 and SHIELD is 9, so LENGTH is 10.
/// </summary>
public enum WEAPON_ICON
{
	NONE = -1,
	MELEE, // 剣
	SINGLESHOT, // 拳銃
	MULTISHOT, // 散弾
	RIFLE, // 狙撃
	LUNCHER,
	MISILE, // ミサイル
	DEVICE,
	INTERRUPTION, // 割込み
	BIT_ATTACK,
	SHIELD, // 盾
	
	LENGTH
}
