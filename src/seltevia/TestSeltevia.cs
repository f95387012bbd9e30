/*
 * Test scene that builds the battle HUD from animation players and fills it with windows for the
 * team's units. UpdateMain runs the states in order. LOAD waits until loading and API calls are
 * idle after the login Start begins. LOAD_WAIT requests four players and builds one window for
 * each active unit. INIT waits for loading to finish, then places the windows into named layers,
 * plays the animations and hides many layers. In IDLE, tapping a team window toggles its layer,
 * and the team layout is drawn each frame.
 */
using UnityEngine;

namespace seltevia {
	public class TestSeltevia : Garrimex.BaseScene {


		enum State {
			LOAD,
			LOAD_WAIT,
			INIT,
			IDLE,
		}

		State mState;
		TeamData mTeam;
		TeamData mEnemyTeam;

		/// <summary>
		/// Indexes mAe. LINK_TARGET is 3 and UI_MAX is 4, which matches the four-slot array.
		/// </summary>
		enum UI {
			BTLMAIN,
			BTLMAIN_BTN,
			BTLTEAM,

			LINK_TARGET,
			UI_MAX,
		}

		/// <summary>
		/// Six slots, filled from index 0 with only active units, so later slots can stay null.
		/// </summary>
		public BattleCommonUI.BattleTeamWin[] mWindow = new BattleCommonUI.BattleTeamWin[6];
		BattleCommonUI.EnemyTeamWin[] mEnemyUnitWindow = new BattleCommonUI.EnemyTeamWin[6];

		Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[4];

		void Start () {
			Garrimex.Fade.In( 0.5f );
			UserData.Load();
			UserData.Root.Login(null);
			mState = State.LOAD;
		}

		void Load() {
			// The callbacks fill mAe when loading completes. INIT waits on BaseLoader.IsBusy
			// before touching them.
			Loader.AePlayer.CreateAsync("Ae/Battle/Main","Atlas/BattleMain",(Garrimex.AePlayer ap) => {
				mAe[(int)UI.BTLMAIN] = ap;
			});

			Loader.AePlayer.CreateAsync("Ae/Battle/MainButton","Atlas/BattleMain",(Garrimex.AePlayer ap) => {
				mAe[(int)UI.BTLMAIN_BTN] = ap;
			});

			Loader.AePlayer.CreateAsync("Ae/Battle/TeamPos","Atlas/BattleMain",(Garrimex.AePlayer ap) => {
				mAe[(int)UI.BTLTEAM] = ap;
			});

			Loader.AePlayer.CreateAsync("Ae/CommonBattleTeamWin","Atlas/CommonBattle",(Garrimex.AePlayer ap) => {
				mAe[(int)UI.LINK_TARGET] = ap;
			});


			// The enemy windows are built from the same team as the ally windows.
			mTeam = UserData.Teams[0];
			mEnemyTeam = UserData.Teams[0];

			// dest packs the windows together. Example: if only units 0, 2 and 3 are active, they
			// get windows 0, 1 and 2.
			int dest = 0;
			for (int i = 0; i < mTeam.Unit.Length; i++)
			{
				if (!mTeam.Unit[i].IsActive(false)) continue;
				mWindow[dest] = new BattleCommonUI.BattleTeamWin( mTeam.Unit[i] );
				mWindow[dest].Load();
				dest++;
			}

			int edest = 0;
			for (int i = 0; i < mEnemyTeam.Unit.Length; i++)
			{
				if (!mEnemyTeam.Unit[i].IsActive(false)) continue;
				mEnemyUnitWindow[edest] = new BattleCommonUI.EnemyTeamWin( mEnemyTeam.Unit[i] );
				mEnemyUnitWindow[edest].Load();
				edest++;
			}
		}

		void Init() {

			// Skips units with the same test as Load, so each window index lines up with the one
			// Load built.
			int dest = 0;
			for (int i = 0; i < mTeam.Unit.Length; i++) {
				if (!mTeam.Unit[i].IsActive(false)) continue;
				mWindow[dest].Init();
				// Layer names count from 1: window 0 goes into "GirlsWinPos1".
				mAe[(int)UI.BTLTEAM]["GirlsWinPos" + (dest+1).ToString()] = new Garrimex.AeLayerAe( mWindow[dest].Ae );
				dest++;
			}

			int edest = 0;
			for (int i = 0; i < mEnemyTeam.Unit.Length; i++) {
				if (!mEnemyTeam.Unit[i].IsActive(false)) continue;
				mEnemyUnitWindow[edest].Init();
				mAe[(int)UI.BTLMAIN]["EnemyWinPos" + (edest+1).ToString()] = new Garrimex.AeLayerAe( mEnemyUnitWindow[edest].Ae );
				edest++;
			}


			// All four players are started before their layers are hidden.
			mAe[(int)UI.BTLMAIN].Play();
			mAe[(int)UI.BTLMAIN_BTN].Play();
			mAe[(int)UI.BTLTEAM].Play();
			mAe[(int)UI.LINK_TARGET].Play();


			// HIDE
			mAe[(int)UI.BTLMAIN]["TimeTitle"].Visible = false;
			mAe[(int)UI.BTLMAIN]["PhaseBackLimit2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["PhaseBackLimit1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["TimePaets"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBox1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBox2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBox3"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBoxMark1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBoxMark2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["ItemBoxMark3"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialTitle"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialNum1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialNum2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBar1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBar2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase1L"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase1C"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase1R"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase2L"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase2C"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialBarBase2R"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialParts1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialParts2"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialParts3"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialParts4"].Visible = false;
			mAe[(int)UI.BTLMAIN]["SpecialParts5"].Visible = false;
			mAe[(int)UI.BTLMAIN]["Back1"].Visible = false;
			mAe[(int)UI.BTLMAIN]["Back2"].Visible = false;

		}

		/// <summary>
		/// Only the team layout player is drawn, and only in IDLE.
		/// </summary>
		void Disp() {
			if (mState == State.IDLE) mAe[(int)UI.BTLTEAM].Disp();
		}

		public override void OnDestroy() {
			BaseLoader.ClearAll(true);
			base.OnDestroy();
		}


		public override void UpdateMain() {
			switch( mState ){
			case State.LOAD:
				// Login was started in Start, so API calls are waited on here as well as loading.
				if( BaseLoader.IsBusy || BaseAPI.IsBusy ) break;
				mState = State.LOAD_WAIT;
				break;

			case State.LOAD_WAIT:
				// Runs in a single frame. INIT then waits for the async loads it started.
				Load();
				mState = State.INIT;
				break;

			case State.INIT:
				if( BaseLoader.IsBusy ) break;
				Init();
				mState = State.IDLE;
				break;

			case State.IDLE:

				for (int i = 0; i < mWindow.Length; i++)
				{
					// Null slots are skipped. Tapping window i toggles layer "GirlsWinPos(i+1)".
					if (mWindow[i] != null && mWindow[i].Tap) {
						mAe[(int)UI.BTLTEAM][("GirlsWinPos" + (i+1).ToString())].Visible = !mAe[(int)UI.BTLTEAM][("GirlsWinPos" + (i+1).ToString())].Visible;
					}
				}

				break;
			}

			// Called every frame, after the state step.
			Disp();
		}


	}
}
