/*
 * Shows the battle team's unit windows on a team-position animation. Load creates a BattleTeamWin
 * for each slot holding a girl and queues her atlas and the AePlayer asynchronously. Init must run
 * after that player has arrived: it attaches each active unit's window to a numbered layer and
 * starts playback. Disp draws it, and Delete releases the player and windows.
 */
using UnityEngine;

public class StrategyConsole
{
	public StrategyConsole()
	{
	}
	
	enum UI : int{
		BTLTEAM = 0,
		UI_MAX,
	};
	
	enum ALLY_WIN : int{
		ALLY_WIN_1 = 0,
		ALLY_WIN_2,
		ALLY_WIN_3,
		ALLY_WIN_4,
		ALLY_WIN_5,
		ALLY_WIN_6,
		ALLY_WIN_MAX,
	};
	private Garrimex.AePlayer[] mAePlayer = new Garrimex.AePlayer[1];
	private TeamData mBattleTeamData;
	/// <summary>
	/// Indexed by unit slot, so slots without a girl stay null.
	/// </summary>
	private BattleCommonUI.BattleTeamWin[] mAllyUnitWindow = new BattleCommonUI.BattleTeamWin[6];
	
	public void Load( TeamData _battleTeam, TeamData _mainTeam )
	{
		mBattleTeamData = _battleTeam;
		
		for( int i = 0; i < mBattleTeamData.Unit.Length; i++ )
		{
			if(mBattleTeamData.Unit[i].Girl == null){
				continue;	
			}
			
			mAllyUnitWindow[i] = new BattleCommonUI.BattleTeamWin(mBattleTeamData.Unit[i], null);
			mAllyUnitWindow[i].Load();
			Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(mBattleTeamData.Unit[i].Girl.GID));
		}
		
		Loader.AePlayer.CreateAsync("Ae/Battle/TeamPos", "Atlas/BattleMain", (ap)=>{
			mAePlayer[0] = ap;
		});
	}
	
	public void Init()
	{
		// Counts only active units from 1, so layer names GirlsWinPos1, 2, … stay contiguous even
		// when slots are skipped.
		int allyIdx = 1;
		for( int i = 0; i < mBattleTeamData.Unit.Length; i++ )
		{
			if( mBattleTeamData.Unit[i].IsActive( false ) == false )
			{
				continue;
			}

			// Relies on Load having created a window for every slot that IsActive(false) accepts.
			mAllyUnitWindow[i].Init();
			mAePlayer[0]["GirlsWinPos" + allyIdx.ToString()] = new Garrimex.AeLayerAe(mAllyUnitWindow[i].Ae);

			allyIdx++;
		}

		mAePlayer[0].Play();
	}
	
	public void Update()
	{
				
	}
	
	public void Disp()
	{
		mAePlayer[0].Disp();
	}
	
	public void Delete()
	{
		foreach( var ae in mAePlayer )
		{
			if( ae != null)
			{
				ae.Delete();
			}
		}
		
		foreach( var win in mAllyUnitWindow )
		{
			if( win != null )
			{
				win.Delete();
			}
		}
	}
}
