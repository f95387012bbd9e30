/*
 * Enumerates the effect actions; entries count up from 0, so LENGTH (16) equals the number of real
 * actions and NONE (-1) falls outside.
 */
using UnityEngine;

public enum EFFECT_ACTION
{
	NONE = -1,
	
	Bullet_Missile,
	Bullet_Laser,
	Bullet_MachineGun,
	Bullet_ShotGun,
	Bullet_Pierces,
	Bullet_GBomb,
	Bullet_Support01,
	Bullet_Support02,
	Bullet_Chaff,
	Bullet_Decoy,
	Bullet_Shield01,
	Bullet_Smash01,
	Bullet_BossMissile01,
	Bullet_BossVulcan01,
	Bullet_BossMicroMissile,
	Bullet_HomingLaser,

	LENGTH
}
