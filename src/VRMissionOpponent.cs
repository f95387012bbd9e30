/*
 * Opponent-selection sub-screen of the VR mission. Start creates a scroll view and queues atlases
 * and two animation players; Init fills the title from the player's rank and rating, binds the
 * scroll view to the list animation and calls ChangeMode with RATING. ChangeMode, once the loader
 * stops, rebuilds one scroll cell per entry of the current list, and each cell is set up when its
 * three async loads have all arrived. Game_Top handles taps: choosing oneself shows an error,
 * otherwise a confirmation sends battle_start and on success builds both battle teams, snapshots
 * both opponents for the result screen and changes scene.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Garrimex;

public class VRMissionOpponent : IVRMission
{
	private ScrollViewCanvasSet       mScrollViewCanvasSet;
	private OpponentData              mTargetOpponent;

	/// <summary>
	/// Shortcut to the scroll view inside the canvas set created in Start.
	/// </summary>
	private ScrollView mScrollView { get {return mScrollViewCanvasSet.mScrollView; } }

	enum ATLAS
	{
		OPPONENT = 0,
		COMMONLIST ,

		Length,
	};
	enum AE
	{
		TITLE = 0,
		LIST,

		Length,
	};

	/// <summary>
	/// Arrays are sized by the Length member so enum values index them directly.
	/// </summary>
	private Atlas [] mAtlas = new Atlas   [(int)ATLAS.Length];
	private AePlayer[]   mAe = new AePlayer[(int)AE.Length];

	public enum MODE
	{
		RATING,
		RANKING,
	}
	MODE mMode;

	protected override void Start()
	{
		MainMenu.TEvParam("ReturnButton", false, true, true);
		
		var obj = new GameObject("OpponentList");
		obj.transform.SetParent(transform);
		mScrollViewCanvasSet = obj.AddComponent<ScrollViewCanvasSet>();
		
		Loader.Atlas.CreateAsync("Atlas/Arena/Opponent", (atlas) => { mAtlas   [(int)ATLAS.OPPONENT] = atlas;}, true);
		Loader.Atlas.CreateAsync("Atlas/CommonList"    , (atlas) => { mAtlas   [(int)ATLAS.COMMONLIST] = atlas;}, true);
		
		Loader.AePlayer.CreateAsync("Ae/Arena/OpponentTitle" , "Atlas/Arena/Opponent", (ae) => { mAe[(int)AE.TITLE] = ae;});
		Loader.AePlayer.CreateAsync("Ae/Arena/OpponentList"  , "Atlas/Arena/Opponent", (ae) => { mAe[(int)AE.LIST] = ae;});
	}
	protected override void OnDestroy()
	{
		if(mScrollViewCanvasSet != null)
		{
			if(mScrollViewCanvasSet.gameObject != null)
			{
				UnityEngine.Object.Destroy(mScrollViewCanvasSet.gameObject);
			}
			mScrollViewCanvasSet = null;
		}

		mAtlas = null;

		if(mAe != null)
		{
			for(int i = 0; i < mAe.Length; ++i)
			{
				if(mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}		
	}

	public override void Init()
	{
		mAe[(int)AE.TITLE]["HintText"].String        = OriginData.SysTexts["HINT_VRMISSION_OPPONENT"];
		mAe[(int)AE.TITLE]["RankText"].String        = GameCalc.ToRankText(mUserData.Rank);
		mAe[(int)AE.TITLE]["RatingPoint"].String     = OriginData.SysTexts["VRMISSION_TOP_RATING"];
		mAe[(int)AE.TITLE]["RatingPointText"].String = mUserData.RatingText; 		

		// スクロールの登録
		mAe[(int)AE.LIST]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
		mAe[(int)AE.LIST]["ListArea" ] = new ScrollView.AeLayer(mScrollView.DispScrollRect);

		mAe[(int)AE.TITLE].Play();
		mAe[(int)AE.LIST ].Play();

		Loader.AeBinary.Clear();
		Loader.AePlayer.Clear();

		ChangeMode(MODE.RATING);
	}
	
	public override void Disp()
	{
		mAe[(int)AE.TITLE].Disp();
		mAe[(int)AE.LIST ].Disp();
	}

	private void Game_Top()
	{
		if(BaseLoader.IsBusy == true)
		{
			return;
		}

		// メインメニューのボタン2度押し対策でローダが処理中になる
		MainMenu.TEv te = MainMenu.Tap(true);
		if(CheckMainMenuTap(te))
		{
			// メインメニューがクリックされていたらそれが起こす可能性のある挙動を優先する、という考えで処理を投げ終わらせる
			return;
		}

		// スクロールリストの処理
		if(mAe[(int)AE.LIST]["ListArea"].Tap)
		{
			// Index i matches DispOpponent because ChangeMode adds one content per entry in the
			// same order.
			for(int i = 0; i < mScrollView.m_ScrollContents.Count; i++)
			{
				var sc = mScrollView.m_ScrollContents[i];
				mTargetOpponent = DispOpponent[i];
				if(sc.IsDisp == false)
				{
					continue;
				}

				if(CheckOpponentTap(sc.m_Ae) == false)
				{
					continue;
				}
				
				// Comparing UserHash detects the player's own entry.
				if(mTargetOpponent.UserHash == mUserData.UserHash)
				{
					// 自分とはバトルできません
					GameFunc = null;
					MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_ERROR_MYSELF"],
					() =>
					{
						GameFunc = Game_Top;
					});
					break;
				}
				
				GameFunc = null;
				MessageBox.PlayYesNo(
					string.Format(OriginData.SysTexts["VRMISSION_BATTLE_CONFIRM"], mTargetOpponent.Name),
					() =>
					{
						Dalrenex.Utility.PlayTapSe("Se/sysse0005");
						BaseAPI.AddQueue(() =>
						{
							WebAPI.Arena.battle_start(mData.mArenaID, mTargetOpponent.UserID,
						                          UserData.Teams[sTeamNo].GirlsDUID,
						                          UserData.Teams[sTeamNo].RobotsDUID, 
						                          UserData.Teams[sTeamNo].ArmsDUID,
						                          GameCalc.GetCombatPower(UserData.Teams[sTeamNo]),
						                          delegate()
						                          {
								BgmPlayer.Stop ( 1.0f );
								// On success the player's team is built with SetupBattleTeam and
								// the enemy team from the TEAM data returned by the server.
								Battle.User = SetupBattleTeam(mSorting);
								TeamData team = new TeamData();
								team.SetArenaEnemy(BaseAPI.getData(BaseAPI.DATA.TEAM));
								Battle.Enemy = team;
								LoaderStop(() => {
									SceneChange("VRBattleBase");
								});
								// Copies are stored so the result screen keeps these values after
								// this screen is gone.
								VRBattleResult.sUserOpponentData = new UserOpponentData(mUserData);
								VRBattleResult.sEnemyOpponentData = new OpponentData(mTargetOpponent);
						    }, null);
						});
					},
					() =>
					{
						GameFunc = Game_Top;
					});
				break;
			}

		}
	}

	protected override void OnTapReturn()
	{
		SubSceneChange(typeof(VRMissionTop));
	}

	private List<OpponentData> DispOpponent {
		get {
			// Chooses between the rating and ranking lists of mData by the current mode.
			return mMode == MODE.RATING ? mData.mRatingOpponent : mData.mRankingOpponent;
		}
	}
	
	private void ChangeMode(MODE mode)
	{
		LoaderStop(() => {
			Loader.AePlayer.Clear();

			// キャッシュされているアイコンを削除して、メモリを節約する
			for(int i = 0; i < DispOpponent.Count; i++)
			{
				string hash = OriginData.GirlsToHexAtlas(DispOpponent[i].GID);
				var atlas = Loader.Atlas.FindData( hash );
				// Only icon atlases that are found and not yet loaded are cleared.
				if(atlas != null && atlas.IsLoaded == false)
				{
					Loader.Atlas.Clear(hash);
				}
			}

			// The mode changes only after the old list's icons are cleared, since DispOpponent
			// depends on mMode.
			mMode = mode;		
			if(mMode == MODE.RATING)
			{
				mAe[(int)AE.TITLE]["TitleFont"].Texture        = mAtlas[(int)ATLAS.OPPONENT]["Title_1"];
                // The Nothing text appears only when the list is empty.
                mAe[(int)AE.LIST] ["Nothing"   ].String        = DispOpponent.Count == 0 ? OriginData.SysTexts["VRMISSION_OPPONENT_NONE"] : string.Empty;
			}
			else if(mMode == MODE.RANKING)
			{
				mAe[(int)AE.TITLE]["TitleFont"].Texture        = mAtlas[(int)ATLAS.OPPONENT]["Title_2"];
				mAe[(int)AE.LIST]["SwitchListBattle"].Texture = mAtlas[(int)ATLAS.OPPONENT]["SwitchListBattle_1"];
				mAe[(int)AE.LIST]["SwitchListRanking"].Texture = mAtlas[(int)ATLAS.OPPONENT]["SwitchListRanking_2"];
				mAe[(int)AE.LIST]["Nothing"].String        = DispOpponent.Count == 0 ? OriginData.SysTexts["VRMISSION_RANKING_NONE"] : string.Empty;
			}
			
			mScrollView.Stop();
			mScrollView.DeleteAllContent();
			mScrollView.m_Scrollbar.value = 1;
			for(int i = 0; i < DispOpponent.Count; i++)
			{
				// Every cell is 248 units tall.
				var sc = mScrollView.AddContent((float)248, null);
				CreateCell(sc, DispOpponent[i]);
			}
			
			GameFunc = Game_Top;
		});
	}

	private void CreateCell(ScrollContent sc, OpponentData op)
	{
		Atlas atlas_hex = null;
		AePlayer ae_hex = null;
		AePlayer ae_cell = null;

		// Each callback stores its result into the shared locals and calls SetUpCell; whichever of
		// the three arrives last sees all values non-null, for example atlas then title then cell
		// load, and only that call does the setup.
		Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(op.GID), (atlas)=>{SetUpCell(sc, op, ae_hex, ae_cell, atlas_hex = atlas);}, true);
		Loader.AePlayer.CreateAsync("Ae/CommonListCell_Girls", "Atlas/CommonList", (ae)=>{SetUpCell(sc, op, ae_hex = ae, ae_cell, atlas_hex);});
		Loader.AePlayer.CreateAsync("Ae/Arena/OpponentCell", "Atlas/Arena/Opponent", (ae)=>{SetUpCell(sc, op, ae_hex, ae_cell = ae, atlas_hex);});
	}
	private void SetUpCell(ScrollContent sc, OpponentData op,
	                       AePlayer  ae_hex, AePlayer  ae_cell, Atlas atlas_hex)
	{
		if(ae_hex == null)
		{
			return;
		}
		if(ae_cell == null)
		{
			return;
		}
		if(atlas_hex == null)
		{
			return;
		}
		
		// m_Ae is assigned only once loading is complete, so CheckOpponentTap returns false for
		// cells still loading.
		sc.m_Ae = ae_cell;
		
		ae_hex.Play();
		ae_cell.Play();
		CommonCellUtils.OpponentGirlCell_Setup(op.GID, op.GirlLevel, ae_hex,  mAtlas[(int)ATLAS.COMMONLIST]);
		ae_hex["GirlsIcon"].Texture  = atlas_hex[0];

		ae_cell["NameText"].String   = op.Name;
		ae_cell["LvText"].String     = op.Level.ToString();
		// Ranks above 10 show text; ranks 1 to 10 hide it and use an image instead, for example
		// rank 3 uses RankTop_3.
		if(op.Rank > 10)
		{
			ae_cell["RankText"].String   = GameCalc.ToRankText(op.Rank);
		}
		else
		{
			ae_cell["RankText"].String = string.Empty;
		}
		ae_cell["RatingPoint"].String     = OriginData.SysTexts["VRMISSION_TOP_RATING"];
		ae_cell["RatingPointText"].String = op.RatingText;
		ae_cell["Win"].Visible       = op.Win;
		ae_cell["SG"] = new AeLayerAe(ae_hex);
		if(op.Rank > 10)
		{
			ae_cell["Rank"   ].Visible   = true;
			ae_cell["RankTop"].Visible   = false;
		}
		else
		{
			ae_cell["Rank"   ].Visible   = false;
			ae_cell["RankTop"].Visible   = true;
			ae_cell["RankTop"].Texture   = mAtlas[(int)ATLAS.OPPONENT]["RankTop_" + op.Rank];
		}
		for(int i = 1; i <= 5; i++)
		{
			// Ranks above 3 share set 4: rank 2 uses ListCell1_2 to ListCell5_2, while rank 7 or
			// 1000000 uses ListCell1_4 to ListCell5_4.
			int no = Mathf.Min(op.Rank, 4);
			string name = string.Format("ListCell{0}_{1}", i, no);
			ae_cell["ListCell" + i].Texture = mAtlas[(int)ATLAS.OPPONENT][name];
		}
		if(op.Rank > 10)
		{
			ae_cell["ListCell6"].Visible = false;
		}
		else
		{
			int no = Mathf.Min(op.Rank, 4);
			string name = string.Format("ListCell6_{0}", no);
			ae_cell["ListCell6"].Visible = true;
			ae_cell["ListCell6"].Texture = mAtlas[(int)ATLAS.OPPONENT][name];
		}
	}

	private bool CheckOpponentTap(AePlayer ae)
	{
		if(ae == null)
		{
			return false;
		}

		// A tap on the girl icon or any of ListCell1 to ListCell5 selects the row; ListCell6 is
		// not checked.
		return ae["SG"].Tap || ae["ListCell1"].Tap || ae["ListCell2"].Tap || ae["ListCell3"].Tap || ae["ListCell4"].Tap || ae["ListCell5"].Tap;
	}
	
	// ロボにランクを適用したチームを作成する
	private TeamData SetupBattleTeam(int[] sorting)
	{
		TeamData battleTeam = new TeamData();
		// Six slots are filled from the team by index; a negative sorting entry leaves that slot
		// empty.
		for(int i = 0; i < 6; i++)
		{
			if(sorting[i] >= 0)
			{
				battleTeam.SetMember(i, UserData.Teams[sTeamNo].Unit[sorting[i]]);
			}
		}
		return battleTeam;
	}
}
