/*
 * Contract for anything bullets can hit: it reports decoy and dead state, applies damage or
 * computes it split between body and shield, and exposes its unit, robot and hit marks.
 */
using UnityEngine;

public interface IBulletTarget {
	void Dead( bool bExplosion = true );

	bool IsDecoy{get;}	//当たり判定に使用するオブジェクトがデコイなら true
	bool IsDead{get;}

	int Damage(HoldArms arms, GirlsUnit attaker, float distance, WEAPON_TYPE weapon_type, int link_num,bool bKnockback,bool bRange);
	void CalcDamage( HoldArms arms, GirlsUnit attacker, float distance, int link_num, bool bRange, out IBulletTarget defender, out int body_dmg, out int shield_dmg);
	GirlsUnit GUnit{get;}
	GameObject Robot{get;}
	Transform[] HitMarks{get;}
}
