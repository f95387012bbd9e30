/*
 * The space map for the skip battle. Load starts the base init task and asks every entry unit to
 * load its assets, and UpdateInit then waits for the loader before creating the map units.
 */
using UnityEngine;

/// <summary>
/// 簡易版バトルの宇宙
/// </summary>
public class SkipSpaceMap : SpaceMap
{
	//=========================================================================
	// Unity
	//=========================================================================
	public override void Load()
	{
		base.Load();

		foreach (GirlsUnit gu in GameCalc.UnitEntry)
		{
			gu.SkipLoadAssets();
		}
	}

	//=========================================================================
	// Update
	//=========================================================================
	protected override void UpdateInit()
	{
		if (BaseLoader.IsBusy)
		{
			return;
		}

		CreateUnit();

		// Gives every child the root object's layer.
		Dalrenex.Utility.SetLayerAll(this.gameObject, this.gameObject.layer);

		InitEnd();
	}
	
	//=========================================================================
	// GUI
	//=========================================================================
	public override void Game()
	{
		// Aligns Battle.WorldUp with the enemy flag unit's up vector, so an enemy flag unit must
		// have been recorded by CreateUnit.
		Battle.WorldUp = SpaceMap.GetFlagUnit(FORCE.ENEMY).mTransform.up;
	}
}
