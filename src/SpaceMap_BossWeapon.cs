/*
 * A boss weapon for the skip battle that fires with no delay. Init does nothing and the crossfade
 * wait fires at once, while the reload wait counts m_ReloadTime down by frame time and fires once
 * it reaches zero or below.
 */
using UnityEngine;
using Garrimex;

/// <summary>
///	簡易バトル用のボスユニットの武器
/// </summary>
public class SpaceMap_BossWeapon : SpaceMap_Weapon
{
	//=========================================================================
	// Task
	//=========================================================================
	/// <summary>
	/// 初期化中
	/// </summary>
	protected override void Init_()
	{

	}

	//=========================================================================
	/// <summary>
	/// 待機
	/// </summary>
	protected override void UpdateWaitCrossFade()
	{
		OnShoot();
	}

	//=========================================================================
	/// <summary>
	/// リロード
	/// </summary>
	protected override void UpdateWaitReload()
	{
		if((m_ReloadTime -= Time.deltaTime) <= 0)
		{
			OnShoot();
		}
	}
}
