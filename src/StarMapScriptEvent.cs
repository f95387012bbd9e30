/*
 * Plays the universe event script as a sortie sub-scene and then routes onward. Start resets the
 * static sState to START, turns off the main menu during the tutorial and launches the script.
 * While the script runs, Load acts on whatever sState has been set to. Once the script ends, Game
 * forces EVENT_END, turns the menu back on, drops any pending challenge mission and returns to the
 * StarMap.
 */
using UnityEngine;

public class StarMapScriptEvent : ISortie
{
	public enum STATE
	{
		START,
		NONE,
		EVENT,
		EVENT_END
	}

	public static STATE sState
	{
		get;
		set;
	}

	protected override void Start()
	{
		base.Start();
		sState = STATE.START;
		if (UserData.Root.IsTutorial)
		{
			MainMenu.Enable = false;
		}
		ScriptManager.ScriptSet("Script/UniverseEvent", 0, true);
	}

	public override bool Load()
	{
		if (!ScriptManager.IsEnd)
		{
			switch (sState)
			{
			case STATE.NONE:
				MainMenu.Enable = true;
				if (!string.IsNullOrEmpty(UniverseMap.ChallengeMissionID))
				{
					// The challenge ID is cleared once it is copied, so it routes only once. Prove
					// areas go to probe fleet selection and other areas to friend fleet selection.
					mSortie.mMissionID = UniverseMap.ChallengeMissionID;
					UniverseMap.ChallengeMissionID = null;
					if (mSortie.AreaData.AreaType == AREA_TYPE.PROVE_AREA)
					{
						mSortie.SubSceneChange<FleetSelect_Probe>(Sortie.LOADER_MODE.NONE);
					}
					else
					{
						mSortie.SubSceneChange<FriendFleetSelect>(Sortie.LOADER_MODE.NONE);
					}
				}
				else
				{
					mSortie.SubSceneChange<StarMap>(Sortie.LOADER_MODE.NONE);
				}
				break;
			case STATE.EVENT:
				if (!UserData.Root.IsTutorial)
				{
					MainMenu.Enable = true;
				}
				// Only EVENT makes Load return false; START, NONE and EVENT_END fall through to
				// true.
				return false;
			}
		}
		return true;
	}

	public override void Init()
	{
	}

	public override void Disp()
	{
	}

	public override void Game()
	{
		// Script end overrides any current state, so the switch below then always returns to the
		// StarMap.
		if (ScriptManager.IsEnd)
		{
			sState = STATE.EVENT_END;
		}
		switch (sState)
		{
		case STATE.EVENT_END:
			MainMenu.Enable = true;
			UniverseMap.ChallengeMissionID = null;
			mSortie.SubSceneChange<StarMap>(Sortie.LOADER_MODE.NONE);
			break;
		}
	}

	protected override void OnDestroy()
	{
	}
}
