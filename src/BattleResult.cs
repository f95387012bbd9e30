/*
 * Runs the screen shown after a battle. ResourceLoad copies the battle outcome out of the static
 * Battle and UserData state and requests the animations and atlases asynchronously. DispStart then
 * nests the loaded players into each other and queues the result request to the server. UpdateMain
 * starts a per-frame task that steps UpdateGame through its states: status and gauge animations,
 * then the experience count-up done by the ExpCell subclasses, then the drop reveal done by the
 * ResultCell subclasses, each advanced by taps. The server success callback fills those cells and
 * writes rewards into UserData. When the states finish, UpdateMain picks the next room according
 * to whether a new girl was awarded.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// バトル後リザルト画面
/// </summary>
public class BattleResult : BaseRoom
{
	//インスペクター用各パラメーター
	//------------------------------
	/// <summary>
    /// アニメーション用データ
    /// </summary>
    private enum AEDATA
    {
        BG,
        STRATEGY_TITLE,
        STATUS_FLOW,
        RESULT,
        RESULT_GAGE,
        GIRLS_EXP,
        GIRLS_EXP_FLOW,
        GET_ITEM,
        NEXT_BTN,
        USER_RANKUP,
        /// <summary>
        /// MAX is the slot count. Load sizes mAe with it, so each value above MAX indexes one
        /// animation player, and a new entry has to go before MAX.
        /// </summary>
        MAX
    };

	/// <summary>
	/// Sizes mGGCellChild and mGGCellAe, and caps how many robot entries the success callback turns
	/// into cells; entries past the sixth are ignored.
	/// </summary>
	public const int DROP_GG_MAX = 6; // 最大ドロップGG表示数
	/// <summary>
	/// Sizes mItemCellAe, and caps how many reward entries the success callback turns into item
	/// cells; entries past the sixteenth are ignored.
	/// </summary>
	public const int DROP_MATERIAL_MAX = 16; //最大ドロップ素材表示数
	/// <summary>
	/// In GET_ITEM a cell is revealed when mFrameCount goes past 5, and the counter is then reset
	/// to 0, so one item or GG cell appears every 6 frames.
	/// </summary>
	private const int DROP_MATERIAL_DISP_FRAME = 5; //素材ドロップ表示間隔

	private const int DROP_GG_MAX_NORM = 3; // 通常表示する最大ドロップGG数
	/// <summary>
	/// ResultGauge also uses this as the total chip count, so ally chips plus enemy chips always
	/// add up to 10.
	/// </summary>
	private const int DROP_MATERIAL_MAX_NORM = 10; //通常表示する最大ドロップ素材数

	private const int DROP_GG_MAX_BONUS = 3; // ボーナス表示する最大ドロップGG数
	private const int DROP_MATERIAL_MAX_BONUS = 6; //ボーナス表示する最大ドロップ素材数

	/// <summary>
	/// Indexed by team slot 0 to 5 and null for slots whose unit is not active; slot 0 holds the
	/// large window variant.
	/// </summary>
	private BattleCommonUI.BaseWindow[] mStatusAlly; // 自軍パイロットステータス表示
	private BattleCommonUI.BaseWindow[] mStatusEnemy; // 敵軍パイロットステータス表示

    private List<ResultCellItem> mItemCell; // アイテム表示用
    private List<ResultCellGG> mGGCell; // GG表示用
	/// <summary>
	/// One list-cell player per GG slot; the success callback nests entry i into the "GetGG" layer
	/// of mGGCellAe[i].
	/// </summary>
	private Garrimex.AePlayer[] mGGCellChild; //GGのアニメ表示用
	/// <summary>
	/// One reveal player per item slot; the success callback wraps entry i in the i-th
	/// ResultCellItem and fills its icon and stars.
	/// </summary>
	private Garrimex.AePlayer[] mItemCellAe; //アイテムのアニメ表示用
	private Garrimex.AePlayer[] mGGCellAe; //GGのアニメ表示用

	/// <summary>
	/// Indexed by team slot, with null for inactive or planet units, which is why every loop over
	/// this array checks for null.
	/// </summary>
	private ExpCellGirls[] mAeExpGirlsCell;
	/// <summary> バトルで使用するアトラス </summary>
    private Garrimex.Atlas mAtlas;
	/// <summary> 母艦娘アトラス </summary>
    private Garrimex.Atlas mMvpGirlAtlas;
	/// <summary> セル用Atlas </summary>
	private Garrimex.Atlas mCellAtlas;
	private ExpCellUser mUserExp;

	/// <summary> 自軍情報 </summary>
	private TeamData mBattleTeam;
	/// <summary> メインチーム </summary>
	private TeamData mMainTeam;
	///<summary>敵チーム情報</summary>
	private TeamData mEnemy;

	/// <summary> 処理ステップ </summary>
    private STEP mStep = STEP.LOAD;
    /// <summary> ステート </summary>
    private STATE mState = STATE.NONE;
    /// <summary>
    /// Step within the current mState. ChangeState resets it to 0, so each state begins at its
    /// first step.
    /// </summary>
    private int mSubState = 0;
    private string mNextScene = string.Empty;
    /// <summary> 各画面で使用するタスク </summary>
    private Garrimex.Task mTask = null;
    /// <summary>
    /// Set to true by the success callback when the server sends a new pilot; UpdateMain's END step
    /// then sends the player to room 3 instead of room 0.
    /// </summary>
    private bool bGirl = false;
    private int mGetExp = 0;
    private string mOperationName; // クエスト名(検証用)
    private string mMapName; // クエスト名(検証用)
    private HoldGirl mMvpGirl; // 母艦娘
    private RESULT mResult; // マップ結果
	private string mResultAeId;
    private List<HoldMaterial> mGetItems; // 獲得アイテム

	/// <summary>
	/// Number of ally chips on the result gauge; ResultGauge fills the remaining chips of the 10
	/// with enemy chips.
	/// </summary>
	private int mResultGaugePoint; //ゲージリザルトポイント
	private ResultGauge mResultGauge;

	private string mMapNo; // マップ番号
	private int mMapPoint; // マップポイント

    /// <summary>
    /// Index of the next cell to reveal in the list being shown. mNormalCount and mBonusCount are
    /// the numbered-layer counters passed by ref to PlayCell. All three are reset between the item
    /// list and the GG list so the GG layers are numbered from 1 again.
    /// </summary>
    private int mCellCount = 0; // GG,アイテム表示用変数
    private int mNormalCount = 0; // 通常表示時のセルカウント
    private int mBonusCount = 0; // ボーナス表示時のセルカウント
    private int mFrameCount = 0; // 素材GGアイテム表示タイミング用
    DataBattleMap mBattleMap;

    /// <summary>
    /// Handle of the looping count-up sound started in GIRLS_EXP; it is stopped once every
    /// experience cell has finished.
    /// </summary>
    private Garrimex.Sound.Player mSe = null;

	//--------
	// クラス
	//--------
	#region ResultGauge

	public class ResultGauge
	{
		/// <summary>
		/// A chip starts the next chip on its side once its Frame exceeds 3, which staggers the
		/// chips instead of playing them all at once.
		/// </summary>
		private const int NEXT_PLAY_FRAME = 3; //次のゲージ表示までのフレーム

		List<Garrimex.AePlayer> mAlly; //味方ゲージチップ
		List<Garrimex.AePlayer> mEnemy; //敵ゲージチップ
		int mAllyCount; //ゲージ数
		int mEnemyCount; //ゲージ数

		/// <summary>
		/// 設定
		/// </summary>
		/// <param name="ally_gauge">ゲージポイント</param>
		/// <param name="parent">ゲージチップ作成する親</param>
		/// <param name="atlas">チップ用アトラス</param>
		/// <param name="ae_child">チップアニメファイルパス</param>
		public ResultGauge( int ally_gauge, Garrimex.AePlayer parent, Garrimex.Atlas atlas, string ae_child )
		{
			// The two sides share the 10 gauge slots. For example, ally_gauge 7 gives 3 enemy
			// chips; an ally_gauge above 10 gives a negative count, so the enemy loop does not
			// run.
			int enemy_gauge = DROP_MATERIAL_MAX_NORM - ally_gauge;

			mAllyCount = 0;
			mEnemyCount = 0;

			//味方ゲージアニメ設定
			mAlly = new List<Garrimex.AePlayer>();
			for (int i = 0; i < ally_gauge; i++)
			{
				// Each chip gets its own player built from the same preloaded binary, so every
				// chip can sit at a different frame.
				mAlly.Add( Garrimex.AePlayer.Create( Loader.AeBinary.Create( ae_child, true ), atlas ) );
				mAlly[i].Loop = false;
				// ToString("00") zero-pads the number, so ally chips fill GageChips01, GageChips02
				// and so on from the start of the gauge.
				parent["GageChips" + (i + 1).ToString( "00" )] = new Garrimex.AeLayerAe( mAlly[i] );
			}

			//敵ゲージアニメ設定
			mEnemy = new List<Garrimex.AePlayer>();
			for (int i = 0; i < enemy_gauge; i++)
			{
				mEnemy.Add( Garrimex.AePlayer.Create( Loader.AeBinary.Create( ae_child, true ), atlas ) );
				// Enemy chips swap both textures to GageChip02, which is what tells them apart
				// from ally chips.
				mEnemy[i]["ChipAdd"] = atlas["GageChip02"];
				mEnemy[i]["ChipBase"] = atlas["GageChip02"];
				mEnemy[i].Loop = false;
				// Enemy chips are numbered from the far end. With 3 enemy chips, i = 0, 1, 2 map
				// to GageChips10, 09 and 08, meeting the 7 ally chips in the middle.
				parent["GageChips" + (DROP_MATERIAL_MAX_NORM - i).ToString( "00" )] = new Garrimex.AeLayerAe( mEnemy[i] );
			}

		}

		/// <summary>
		/// 削除
		/// </summary>
		public void Delete()
		{
			// Deletes every chip player and nulls both lists, so no other method may be called on
			// this gauge afterwards.
			foreach (Garrimex.AePlayer val in mAlly)
			{
				val.Delete();
			}
			mAlly.Clear();
			mAlly = null;

			foreach (Garrimex.AePlayer val in mEnemy)
			{
				val.Delete();
			}
			mEnemy.Clear();
			mEnemy = null;
		}

		/// <summary>
		/// 再生開始
		/// </summary>
		public void Play()
		{
			// Only the first chip on each side is started here; EndCheck starts the rest one at a
			// time.
			if (mAlly.Count > 0)
			{
				mAlly[0].Play();
			}

			if (mEnemy.Count > 0)
			{
				mEnemy[0].Play();
			}
		}

		/// <summary>
		/// ゲージ表示したか確認
		/// </summary>
		/// <returns>表示完了</returns>
		public bool EndCheck()
		{
			// Polled once per frame. Each call advances at most one chip per side. Example with 2
			// ally chips: once chip 0 passes frame 3, chip 1 is started; once chip 1 passes frame
			// 3, that side counts as done. The method returns true only on a call where both sides
			// are done, and an empty side always counts as done.
			bool ally_end = false;
			bool enemy_end = false;

			if (mAlly.Count == 0)
			{
				ally_end = true;
			}
			else
			{
				if (mAlly[mAllyCount].Frame > NEXT_PLAY_FRAME)
				{
					if (mAllyCount < mAlly.Count - 1)
					{
						mAllyCount++;
						mAlly[mAllyCount].Play();
					}
					else
					{
						ally_end = true;
					}
				}
			}

			if (mEnemy.Count == 0)
			{
				enemy_end = true;
			}
			else
			{
				if (mEnemy[mEnemyCount].Frame > NEXT_PLAY_FRAME)
				{
					if (mEnemyCount < mEnemy.Count - 1)
					{
						mEnemyCount++;
						mEnemy[mEnemyCount].Play();
					}
					else
					{
						enemy_end = true;
					}
				}
			}

			return (ally_end && enemy_end);
		}
	}

	#endregion

	#region ExpCell

	/// <summary>
	/// 経験値加算用クラス
	/// </summary>
	public abstract class ExpCell
	{

		/// <summary>
		/// Experience moved per tick. Twenty points of experience take five ticks, and the counters
		/// can go past zero by up to 3.
		/// </summary>
		protected const int ADD_SPEED = 4;
		//AeKeys
		public abstract string GetExp { get; }
		public abstract string NextExp { get; }
		public abstract string LvUp { get; }
		public abstract string LvUpTex { get; }
		public abstract string Lv { get; }
		public abstract string LvText { get; }

		public abstract string mSe { get; }

		//AeLayers
		protected Garrimex.AePlayer mCell;
		protected Garrimex.Atlas mAtlas;
		protected AeLayerGauge mExpGauge;
		//parameter
		protected int mDispLv;
		protected int mToNextLvExp;
		protected int mAddExpCnt;
		protected int mToNextLvExpMax;
		protected int mEndExp;

		public Action LevelUpCB; //レベルアップした時に呼ばれるコールバック

		//public

		public bool IsAction { get; protected set; }
		public Garrimex.AePlayer Ae { get { return (mCell != null) ? mCell : null; } }

		public abstract bool IsRankMax { get; }

		/// <summary>
		/// 経験値の加算開始
		/// </summary>
		public void AddStart()
		{
			// Sets IsAction before scheduling, so a poll made in the same frame already sees the
			// cell as running. The task calls AddTask every frame until it clears itself.
			IsAction = true;
			new Garrimex.Task( AddTask, Garrimex.Priority.USER_SCENE_MAIN );
		}

		/// <summary>
		/// Runs the same steps synchronously until the count-up ends. The task started by AddStart
		/// stays scheduled, but its next tick sees mAddExpCnt at or below 0 and ends through
		/// ClearSelf. Calling this when IsAction is already false does nothing.
		/// </summary>
		public void AddSkip()
		{
			while (IsAction)
			{
				AddTaskSkip();
			}
		}

		private void AddTaskSkip()
		{
			// This copy of AddTask differs only at the end, where it returns instead of clearing
			// the running task, so AddSkip can loop on it; the two bodies have to be changed
			// together.
			if (mToNextLvExp <= 0)
			{
				++mDispLv;

				//レベルアップした時のコールバックがあれば呼ぶ
				if( LevelUpCB != null )
				{
					LevelUpCB();
				}

				SePlayer.Play( mSe );
				mCell[LvUp] = mAtlas[LvUpTex];
				mCell[Lv].String = LvText + mDispLv.ToString();
				int last_level_exp = GetLevelExp( mDispLv );
				int next_level_exp = GetLevelExp( mDispLv + 1 );
				mToNextLvExp = next_level_exp - last_level_exp;
				mToNextLvExpMax = mToNextLvExp;
				mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;
			}

			// Once all points are added, NextExp is computed from the real totals rather than the
			// stepped counter, so any overshoot from the 4-point steps does not show in the final
			// label.
			if (mAddExpCnt <= 0)
			{
				int next_level_exp = GetLevelExp( mDispLv + 1 );
				if ( !IsRankMax )
				{
					mCell[NextExp].String = ( next_level_exp - mEndExp ).ToString();
				}
				IsAction = false;
				return;
			}
			else
			{
				mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;
				if ( !IsRankMax )
				{
					mCell[NextExp].String = mToNextLvExp.ToString();
				}
				mToNextLvExp -= ADD_SPEED;
				mAddExpCnt -= ADD_SPEED;
			}
		}

		/// <summary>
		/// Worked trace, assuming the table gives 80 for level 3, 100 for level 4 and 130 for level
		/// 5, with SetExp(90, 110): level 3, to-next 10, span 20, to-add 20. Ticks take to-next
		/// 10→6→2→-2 and to-add 20→16→12→8. The next tick levels up to 4 and resets to-next to the
		/// full span of 30. Then to-next goes 30→26→22 while to-add goes 8→4→0, and the last tick
		/// writes NextExp = 130 - 110 = 20.
		/// </summary>
		private void AddTask()
		{
			// The level-up check runs before the add check, so a level crossed on the previous
			// tick is applied even if that tick also used up the last points.
			if (mToNextLvExp <= 0)
			{
				++mDispLv;

				//レベルアップした時のコールバックがあれば呼ぶ
				if( LevelUpCB != null )
				{
					LevelUpCB();
				}

				SePlayer.Play( mSe );
				mCell[LvUp] = mAtlas[LvUpTex];
				mCell[Lv].String = LvText + mDispLv.ToString();
				int last_level_exp = GetLevelExp( mDispLv );
				int next_level_exp = GetLevelExp( mDispLv + 1 );
				mToNextLvExp = next_level_exp - last_level_exp;
				mToNextLvExpMax = mToNextLvExp;
				// After a level-up the span is reset to the full size of the new level, so the
				// gauge starts again from an empty bar.
				mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;
			}

			if (mAddExpCnt <= 0)
			{
				int next_level_exp = GetLevelExp( mDispLv + 1 );
				if ( !IsRankMax )
				{
					mCell[NextExp].String = ( next_level_exp - mEndExp ).ToString();
				}
				IsAction = false;
				// Removes the task created in AddStart; without this it would keep writing the
				// final label every frame.
				Garrimex.Task.ClearSelf();
			}
			else
			{
				mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;
				if ( !IsRankMax )
				{
					mCell[NextExp].String = mToNextLvExp.ToString();
				}
				mToNextLvExp -= ADD_SPEED;
				mAddExpCnt -= ADD_SPEED;
			}

		}

		/// <summary>
		/// Returns the table entry for lv. SetExp and the count-up treat it as the total experience
		/// at which lv is reached.
		/// </summary>
		public abstract int GetLevelExp( int lv );
	}

	/// <summary>
	/// パイロット(女の子)の経験値クラス
	/// </summary>
	public class ExpCellGirls : ExpCell
	{
		//public
		public HoldGirl Girl { get; private set; } // データ

		//AeKeys
		public override string GetExp { get { return "GetExp"; } }
		public override string NextExp { get { return "NextExp"; } }
		public override string LvUp { get { return "LvUp"; } }
		public override string LvUpTex { get { return "ResultFont01"; } }
		public override string Lv { get { return "GirlsLv"; } }
		public override string LvText { get { return string.Empty; } }
		public override string mSe { get { return "Se/sysse0046"; } }

		//AeLayers
		private Garrimex.Atlas mAtlasGirl;

		/// <summary>
		/// Stores only the girl. The players and atlases arrive through Load, and Init must run
		/// after those loads complete.
		/// </summary>
		public ExpCellGirls( TeamUnit unit )
		{
			Girl = unit.Girl;
		}

		/// <summary>
		/// True when the displayed level equals the level cap for the girl's rank; while true, the
		/// NextExp label is no longer updated by the count-up.
		/// </summary>
		public override bool IsRankMax { get {return OriginData.GirlsLevelCaps[Girl.Rank].LevelCap == mDispLv;  } }

		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="ae_path">アニメファイルパス</param>
		/// <param name="atlas_path">アトラスファイルパス</param>
		public void Load( string ae_path = "Ae/Battle/ResultGirlsExpCell", string atlas_path = "Atlas/BattleResult" )
		{
			// Three async requests: the shared atlas, the cell player and the girl's hex atlas.
			// Init reads all three results.
			Loader.Atlas.CreateAsync( atlas_path, (atlas) => { mAtlas = atlas; }, true, true );
			Loader.AePlayer.CreateAsync( ae_path, atlas_path, ( ap ) => { mCell = ap; } );

			Loader.Atlas.CreateAsync( OriginData.GirlsToHexAtlas( Girl.GID ), ( atlas ) => { mAtlasGirl = atlas; }, true, true );
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init()
		{
			mCell.Play();

			// Replaces the ExpGage layer with a gauge layer built on its texture, so setting Rate
			// from 0 to 1 fills the bar.
			mExpGauge = new AeLayerGauge( ( mCell["ExpGage"] as Garrimex.AeLayerAtlas ).Tex );
			mCell["ExpGage"] = mExpGauge;
			mCell["GirlsHex"].Texture = mAtlasGirl[0];
			mCell["GirlsName"].String = OriginData.Girls[Girl.GID].Name;
			mCell["LvUp"].Visible = false;
			mCell["IconMVP"].Visible = false;
			mCell["FontMVP"].Visible = false;
			mCell["LvMax"].Visible = false;

			// Using LvMaxOn as the level-up callback switches to the cap fonts as soon as the
			// count-up reaches the rank cap.
			LevelUpCB = LvMaxOn;
		}

		/// <summary>
		/// 削除
		/// </summary>
		public void Delete()
		{
			if (mCell != null)
			{
				mCell.Delete();
				mCell = null;
			}
			mExpGauge = null;
		}

		/// <summary>
		/// MVP表示
		/// </summary>
		public void MvpOn()
		{
			mCell["IconMVP"].Visible = true;
			mCell["FontMVP"].Visible = true;
		}

		/// <summary>
		/// レベル Maxの時Font変更
		/// </summary>
		public void LvMaxOn()
		{
			// Does nothing below the cap, so it can be called after every level-up and once from
			// SetExp.
			if( !IsRankMax )
			{
				return;
			}

			mCell["LvFont"].Texture = mAtlas["FontLv2"];
			mCell["NextFont"].Texture = mAtlas["ExpFontNext2"];
			mCell["LvMax"].Visible = true;
			mCell["NextExp"].String = "0";
			mCell["NextExp"].Color = new Garrimex.ColorEx(0xFF0000FF);
			mCell["GirlsLv"].Color = new Garrimex.ColorEx(0xFF0000FF);
		}

		/// <summary>
		/// 経験値設定
		/// </summary>
		/// <param name="last_exp"></param>
		/// <param name="now_exp"></param>
		public void SetExp(int last_exp, int now_exp)
		{
			// Needs Init first, because the gauge is created there. With last 90, now 110 and
			// table entries 80 and 100 for levels 3 and 4: "+20" is shown, the level is 3, to-next
			// is 10, the span is 20 and the rate is (20-10)/20 = 0.5.
			mAddExpCnt = now_exp - last_exp;
			mCell["GetExp"].String = "+" + mAddExpCnt.ToString();
			mDispLv = OriginData.ExpGirls.GetLevel( last_exp );
			mCell["GirlsLv"].String = mDispLv.ToString();
			int next_level_exp = GetLevelExp( mDispLv + 1 );
			int last_level_exp = GetLevelExp( mDispLv );
			mEndExp = now_exp;
			mToNextLvExp = next_level_exp - last_exp;
			mToNextLvExpMax = next_level_exp - last_level_exp;
			mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;

			if ( !IsRankMax)
			{
				mCell["NextExp"].String = mToNextLvExp.ToString();
			}

			// Covers a girl who is already at the cap before any points are added, since the
			// level-up callback would not fire then.
			LvMaxOn();
		}

		public override int GetLevelExp( int lv )
		{
			// From level 100 up, the entry at lv-1 is read, so GetLevelExp(99) and
			// GetLevelExp(100) both read index 99, while GetLevelExp(101) reads index 100.
			return ( lv >= 100 ) ? OriginData.ExpGirls[(lv - 1)] : OriginData.ExpGirls[(lv)];
		}
	}

	/// <summary>
	/// ユーザーの経験値クラス
	/// </summary>
	public class ExpCellUser : ExpCell
	{

		//AeKeys
		public override string GetExp { get { return "GetEXp"; } }
		public override string NextExp { get { return "NextExp"; } }
		public override string LvUp { get { return "LvUp"; } }
		public override string LvUpTex { get { return "ResultFont01"; } }
		public override string Lv { get { return "UserLevel"; } }
		public override string LvText { get { return "LV."; } }
		public override string mSe { get { return "Se/sysse0045"; } }
		/// <summary>
		/// The user cap is level 300; at that level the NextExp label stops being updated.
		/// </summary>
		public override bool IsRankMax { get { return 300 == mDispLv; } }
		/// <summary>
		/// Works directly on the GIRLS_EXP player passed in, rather than loading its own. The
		/// callback is the one DispStart passes, which plays the user rank-up animation on each
		/// level-up.
		/// </summary>
		public ExpCellUser( Garrimex.AePlayer ae, Garrimex.Atlas atlas, Action lvup_cb )
		{
			mCell = ae;
			mAtlas = atlas;
			mExpGauge = new AeLayerGauge( ( ae["ExpGage"] as Garrimex.AeLayerAtlas ).Tex );
			ae["ExpGage"] = mExpGauge;
			mCell[LvUp].Visible = false;
			LevelUpCB = lvup_cb;
		}

		/// <summary>
		/// 経験値設定
		/// </summary>
		/// <param name="last_exp"></param>
		/// <param name="now_exp"></param>
		public void SetExp( int last_exp, int now_exp )
		{
			// Same arithmetic as the girl version, but with no cap font switch afterwards.
			mAddExpCnt = now_exp - last_exp;
			mCell[GetExp].String = "+" + mAddExpCnt.ToString();
			mDispLv = OriginData.ExpUser.GetLevel( last_exp );
			mCell[Lv].String = LvText + mDispLv.ToString();
			int next_level_exp = GetLevelExp( mDispLv + 1 );
			int last_level_exp = GetLevelExp( mDispLv );
			mEndExp = now_exp;
			mToNextLvExp = next_level_exp - last_exp;
			mToNextLvExpMax = next_level_exp - last_level_exp;
			mExpGauge.Rate = (float)(mToNextLvExpMax - mToNextLvExp) / mToNextLvExpMax;

			if( !IsRankMax )
			{
				mCell[NextExp].String = mToNextLvExp.ToString();
			}
		}

		public override int GetLevelExp( int lv )
		{
			// Above 300 the entry at lv-1 is read, so GetLevelExp(301) returns the same value as
			// GetLevelExp(300).
			return ( lv > 300 ) ? OriginData.ExpUser[( lv - 1 )] : OriginData.ExpUser[( lv )];
		}

	}
	#endregion

	#region ResultCell
	/// <summary>
	/// ドロップ結果セル基底クラス
	/// </summary>
	public abstract class ResultCell
	{
		/// <summary>
		/// Rarity from the server entry; it only selects which sound is played when the cell is
		/// revealed.
		/// </summary>
		public int mRare { get; protected set; }

		public abstract string BaseLayer{get;}
		public abstract string BonusBaseLayer{get;}

		protected Garrimex.AePlayer mParent;
		protected Garrimex.AePlayer mCell;
		protected bool IsDropBonus;

		/// <summary>
		/// Pairs one reveal player with the GET_ITEM parent it will be nested into; is_drop_bonus
		/// picks which numbered layer family it goes to.
		/// </summary>
		public ResultCell( Garrimex.AePlayer parent, Garrimex.AePlayer cell, int rare, bool is_drop_bonus )
		{
			mParent = parent;
			mCell = cell;
			mRare = rare;
			IsDropBonus = is_drop_bonus;
		}

		/// <summary>
		/// The counters are shared through ref, so each family is numbered on its own. For items
		/// [normal, bonus, normal] the layers used are GetItem1, BonusItem1 and GetItem2.
		/// </summary>
		public void PlayCell( ref int index, ref int bonus_index )
		{
			if ( !IsDropBonus )
			{
				string layer = BaseLayer + ( index + 1 );

				// If the parent has no layer with that number, for instance when there are more
				// cells than layers, the cell is not shown and the counter does not advance.
				if (mParent.CheckLayerName(layer))
				{
					mParent[layer] = new Garrimex.AeLayerAe(mCell);
					mCell.Play();

					SetBonusFrame( false );
					index++;
				}

			}
			else
			{

				string layer = BonusBaseLayer + ( bonus_index + 1 );

				if ( mParent.CheckLayerName( layer ) )
				{
					mParent[layer] = new Garrimex.AeLayerAe( mCell );
					mCell.Play();

					SetBonusFrame( true );
					bonus_index++;
				}

			}

		}

		/// <summary>
		/// Rarity 3 plays one sound and any other positive rarity plays the other; rarity 0 or
		/// below plays nothing.
		/// </summary>
		public void PlaySe()
		{
			//SEはアイテムレア度3があれば３、それ以下は1のみ
			if( mRare == 3 )
			{
				SePlayer.Play( "Se/sysse0014" );
			}
			else if( mRare > 0 )
			{
				SePlayer.Play( "Se/sysse0013" );
			}
		}

		/// <summary>
		/// Plays a single sound for a batch of cells, chosen by the highest rarity from start_cnt
		/// on. When start_cnt equals the length, rare stays 0 and nothing plays.
		/// </summary>
		public static void PlaySeMax(int start_cnt, ResultCell[] cells)
		{
			int rare = 0;
			for(int i = start_cnt; i < cells.Length; i++)
			{
				if( cells[i].mRare > rare )
				{
					rare = cells[i].mRare;
				}
			}
			//SEはアイテムレア度3があれば３、それ以下は1のみ
			if( rare == 3 )
			{
				SePlayer.Play( "Se/sysse0014" );
			}
			else if( rare > 0 )
			{
				SePlayer.Play( "Se/sysse0013" );
			}
		}

		/// <summary>
		/// Shows or hides the bonus frame layers of the cell player; PlayCell passes true only for
		/// bonus cells.
		/// </summary>
		protected abstract void SetBonusFrame(bool visible);
	}

	/// <summary>
	/// アイテムドロップCellクラス
	/// </summary>
	public class ResultCellItem : ResultCell
	{
		public ResultCellItem( Garrimex.AePlayer parent, Garrimex.AePlayer cell, int rare, bool is_drop_bonus ):base( parent, cell, rare, is_drop_bonus)
		{

		}

		public override string BaseLayer{ get{ return "GetItem"; } }
		public override string BonusBaseLayer { get { return "BonusItem"; } }

		protected override void SetBonusFrame( bool visible )
		{
			// The layer is only touched if the cell's animation file contains it.
			if (mCell.CheckLayerName("BonusFrame"))
			{
				mCell["BonusFrame"].Visible = visible;
			}
		}
	}

	/// <summary>
	/// GGドロップCellクラス
	/// </summary>
	public class ResultCellGG : ResultCell
	{
		public ResultCellGG( Garrimex.AePlayer parent, Garrimex.AePlayer cell, int rare, bool is_drop_bonus ):base( parent, cell, rare, is_drop_bonus)
		{

		}

		public override string BaseLayer{ get{ return "GetGG"; } }
		public override string BonusBaseLayer { get { return "BonusGG"; } }

		protected override void SetBonusFrame( bool visible )
		{
			// Each of the four GG frame layers is set only if the cell contains it.
			if( mCell.CheckLayerName( "BonusFrame1" ) )
			{
				mCell["BonusFrame1"].Visible = visible;
			}
			if( mCell.CheckLayerName( "BonusFrame2" ) )
			{
				mCell["BonusFrame2"].Visible = visible;
			}
			if( mCell.CheckLayerName( "BonusFrame3" ) )
			{
				mCell["BonusFrame3"].Visible = visible;
			}
			if( mCell.CheckLayerName( "BonusFrame4" ) )
			{
				mCell["BonusFrame4"].Visible = visible;
			}
		}

	}
	#endregion

	/// <summary>
    /// ステート
    /// </summary>
    private enum STATE
    {
        NONE,
        INIT,
        STATUS_FLOW,
        GIRLS_EXP,
        GET_ITEM,
        END
    };

	/// <summary>
    /// 処理ステップ
    /// </summary>
    private enum STEP
    {
        NONE,
        MAPLOAD,
        LOAD,
        INIT,
        SERVER_CONNECT,
        FIN,
        GAME,
        END,
        FOUT,
        QUIT
    };

	
    /// <summary>
    /// パーツアイテムのリフレッシュ
    /// </summary>
    public static void SetMaterialCell( Garrimex.AePlayer ae, Garrimex.Atlas atlas, HoldMaterial material, bool isNew )
    {
        // The star texture name is "RankStar" followed by the material's rank number, for example
        // RankStar3 for rank 3. The icon is filled in only when its async atlas load calls back.
        ae["RankStar"] = atlas["RankStar" + ((int)OriginData.Materials[material.MID].Rank).ToString()];
        Loader.Atlas.CreateAsync( OriginData.ItemToIconPath( material.MID ), ( at ) => { ae["ItemIcon"].Texture = at[0]; }, true, true );
        ae["New"].Visible = (isNew) ? true : false;
    }

	/// <summary>
    /// 食材アイテムのセルセット
    /// </summary>
    public static void SetFoodCell( Garrimex.AePlayer ae, Garrimex.Atlas atlas, HoldFood food, bool isNew )
    {
        ae["RankStar"] = atlas["RankStar" + ((int)OriginData.Foods[food.FID].Rank).ToString()];
        Loader.Atlas.CreateAsync(OriginData.FoodsToPath( food.FID ), (at) => { ae["ItemIcon"].Texture = at[0];}, true, true);
        ae["New"].Visible = (isNew) ? true : false;
    }

	/// <summary>
    /// アイテムのリフレッシュ
    /// </summary>
    public static void SetItemCell( Garrimex.AePlayer ae, Garrimex.Atlas atlas, HoldItem item, bool isNew )
    {
        // Plain items have no rank, so the stars are hidden instead of being set.
        ae["RankStar"].Visible = false;
        Loader.Atlas.CreateAsync(OriginData.ItemToIconPath( item.IID ),  (at) => { ae["ItemIcon"].Texture = at[0];}, true, true);
        ae["New"].Visible = (isNew) ? true : false;
    }

	protected override void Init()
	{
	}

	protected override void Quit()
	{
	}

	/// <summary>
	/// リソース読み込み
	/// </summary>
	public override void ResourceLoad()
	{
		// Copies the battle outcome from the static Battle and UserData state into fields, so
		// later steps do not read those values again after the server callback changes them.
		mStep = STEP.LOAD;
		mBattleTeam = Battle.User;
		mEnemy = Battle.Enemy;
		mMainTeam = UserData.Teams[UserData.Strategy.TeamNo];
		mBattleMap = MissionMapBase.Data.MapData;
		mMvpGirl = Battle.MVPGirl;
		mResult = Battle.ResultEval;
		mResultGaugePoint = Battle.ResultGauge;
		mGetItems = new List<HoldMaterial>();
		mMapNo = UserData.Strategy.MapNo;
		mMapPoint = UserData.Strategy.PointNext;
		mCellCount = 0;
		mNormalCount = 0;
		mBonusCount = 0;
		// The experience figure shown first on the GIRLS_EXP player comes from the map point, not
		// from the server.
		mGetExp = mBattleMap.GetPointExp( mMapPoint );
		bGirl = false;

		//結果アニメ
		switch( mResult )
		{
			case RESULT.S:
				mResultAeId = "Ae/Battle/ResultS";
				break;
			case RESULT.A:
				mResultAeId = "Ae/Battle/ResultA";
				break;
			case RESULT.B:
				mResultAeId = "Ae/Battle/ResultB";
				break;
			case RESULT.C:
				mResultAeId = "Ae/Battle/ResultC";
				break;
			case RESULT.D:
				mResultAeId = "Ae/Battle/ResultD";
				break;
			default:
				break;
		}

		// Area and mission names are shown on the title player in DispStart.
		DataMission mission = OriginData.Missions.GetByMapNo( mMapNo );
		mMapName = mission.Area;
		mOperationName = mission.Mission;

		Load();
		mStep = STEP.LOAD;
	}

    private void Load()
	{
		// Only reserves loads here. Every callback fills a slot in an array, and DispStart reads
		// those slots after loading ends.
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];

		mGGCellChild = new Garrimex.AePlayer[DROP_GG_MAX];
		mGGCell = new List<ResultCellGG>();

		mItemCell = new List<ResultCellItem>();

		mGGCellAe = new Garrimex.AePlayer[DROP_GG_MAX];
		mItemCellAe = new Garrimex.AePlayer[DROP_MATERIAL_MAX];

		//アトラス読み込み予約
		Loader.Atlas.CreateAsync( "Atlas/BattleResult", null, true, true );
		Loader.Atlas.CreateAsync( "Atlas/BattleMain", null, true, true );

		//MVP娘アトラス
		if (mMvpGirl != null)
		{
			// The MVP girl's full atlas and voices are only requested when the battle produced an
			// MVP; ResourceDelete clears the voices under the same condition.
			Loader.Atlas.CreateAsync( OriginData.GirlsToFullAtlasId( mMvpGirl.GID ), null, true, true );
			DataVoices.LoadAsync( mMvpGirl.GID );
		}

		//ファイルロード
		Loader.AeBinary.CreateAsync( "Ae/Battle/ResultGageChips", null, true ); //リザルトゲージ用チップファイル
	
		//アニメファイルロード
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultBg", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.BG] = ap; } );
		Loader.AePlayer.CreateAsync( mResultAeId, "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.RESULT] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGage", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.RESULT_GAGE] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGetItem", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.GET_ITEM] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGirlsExp", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.GIRLS_EXP] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGirlsExpFlow", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.GIRLS_EXP_FLOW] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultStatusFlow", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.STATUS_FLOW] = ap;} );
		Loader.AePlayer.CreateAsync( "Ae/Battle/StrategyTitle", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.STRATEGY_TITLE] = ap; } );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultNextBtn", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.NEXT_BTN] = ap;} );
		Loader.AePlayer.CreateAsync( "Ae/Battle/ResultUserRankUp", "Atlas/BattleResult", ( ap ) => { mAe[(int)AEDATA.USER_RANKUP] = ap;} );

		//Cellアニメ予約
		for (int i = 0; i < DROP_GG_MAX; i++)
		{
			// A copy per iteration is needed because a C# for loop shares one variable across
			// iterations; without it, every callback would see i = 6 and index past the end of the
			// array.
			int num = i;
			Loader.AePlayer.CreateAsync( "Ae/CommonListCell_GG", "Atlas/CommonList", ( ap ) => { mGGCellChild[num] = ap; } );
			
			Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGetGGFlow", "Atlas/BattleResult",
			( ap ) =>
			{
				mGGCellAe[num] = ap;
				mGGCellAe[num].Loop = false;
			} );
		}
		//Cellアニメ予約
		for ( int i = 0; i < DROP_MATERIAL_MAX; i++ )
		{
			int num = i;
			Loader.AePlayer.CreateAsync( "Ae/Battle/ResultGetItemCell", "Atlas/BattleResult",
			( ap ) =>
			{
				mItemCellAe[num] = ap;
				mItemCellAe[num].Loop = false;
			} );
		}

		//パイロット経験値結果表示セル
		mAeExpGirlsCell = new ExpCellGirls[6] ;
		for (int i = 0; i < 6; i++)
		{
			if(mBattleTeam.Unit[i].IsActive( true ) == false )
			{
				continue;
			}
			if(mBattleTeam.Unit[i].IsPlanet )
			{
				continue;
			}
			
			mAeExpGirlsCell[i] = new ExpCellGirls( mBattleTeam.Unit[i] );
			mAeExpGirlsCell[i].Load();
		}

		//ステータスバー予約
		//パイロットデータロード
		mStatusAlly = new BattleCommonUI.BaseWindow[6];
		for (int i = 0; i < 6; i++)
		{
			if(mBattleTeam.Unit[i].IsActive( false ) == false )
			{
				continue;
			}
			// Slot 0 gets the large window; the other active slots get the regular one.
			if( i == 0 ) // 0番目はボスキャラ
			{
				mStatusAlly[i] = new BattleCommonUI.BattleHpWinBig_Girls( mBattleTeam.Unit[i] );
			}
			else
			{
				mStatusAlly[i] = new BattleCommonUI.BattleHpWin_Girls( mBattleTeam.Unit[i] );
			}
			mStatusAlly[i].Load();
		}

		mStatusEnemy = new BattleCommonUI.BaseWindow[6];
		for ( int i = 0; i < 6; i++ )
		{
			if(mEnemy.Unit[i].IsActive( false ) == false )
			{
				continue;
			}
			if ( i == 0 ) // 0番目はボスキャラ
			{
				mStatusEnemy[i] = new BattleCommonUI.BattleHpWinBig_Enemy( mEnemy.Unit[i] );
			}
			else
			{
				mStatusEnemy[i] = new BattleCommonUI.BattleHpWin_Enemy( mEnemy.Unit[i] );
			}
			mStatusEnemy[i].Load();
		}

		// パイロットのアトラス.
		foreach (TeamUnit unit in mBattleTeam.Unit)
		{
			if (unit.Girl != null)
			{
				Loader.Atlas.CreateAsync( OriginData.GirlsToHexAtlas( unit.Girl.GID ), null, true, true );
			}
		}
		foreach (TeamUnit unit in mEnemy.Unit)
		{
			if (unit.Girl != null)
			{
				Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(unit.Girl.GID), null, true, true);
			}
		}
	}
	
    /// <summary>
    /// リソース削除
    /// </summary>
    public override void ResourceDelete()
	{
		// Releases everything Load and DispStart created. Each array is checked for null first, so
		// this runs without error even if DispStart never ran.
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if (mStatusAlly != null)
		{
			for (int i = 0; i < mStatusAlly.Length; i++)
			{
				if (mStatusAlly[i] != null)
				{
					mStatusAlly[i].Delete();
					mStatusAlly[i] = null;
				}
			}
			mStatusAlly = null;
		}
		if (mStatusEnemy != null)
		{
			for (int i = 0; i < mStatusEnemy.Length; i++)
			{
				if (mStatusEnemy[i] != null)
				{
					mStatusEnemy[i].Delete();
					mStatusEnemy[i] = null;
				}
			}
			mStatusEnemy = null;
		}
		if (mItemCellAe != null)
		{
			for (int i = 0; i < mItemCellAe.Length; i++)
			{
				if (mItemCellAe[i] != null)
				{
					mItemCellAe[i].Delete();
					mItemCellAe[i] = null;
				}
			}
			mItemCellAe = null;
		}
		if (mGGCellChild != null)
		{
			for (int i = 0; i < mGGCellChild.Length; i++)
			{
				if (mGGCellChild[i] != null)
				{
					mGGCellChild[i].Delete();
					mGGCellChild[i] = null;
				}
			}
			mGGCellChild = null;
		}
		if (mGGCellAe != null)
		{
			for (int i = 0; i < mGGCellAe.Length; i++)
			{
				if (mGGCellAe[i] != null)
				{
					mGGCellAe[i].Delete();
					mGGCellAe[i] = null;
				}
			}
			mGGCellAe = null;
		}
		if (mAeExpGirlsCell != null)
		{
			for (int i = 0; i < mAeExpGirlsCell.Length; i++)
			{
				if (mAeExpGirlsCell[i] != null)
				{
					mAeExpGirlsCell[i].Delete();
					mAeExpGirlsCell[i] = null;
				}
			}
			mAeExpGirlsCell = null;
		}
		// Clearing the task stops UpdateGame from being called after the players it uses have been
		// deleted.
		if (mTask != null)
		{
			mTask.Clear();
			mTask = null;
		}
		if( mResultGauge != null )
		{
			mResultGauge.Delete();
			mResultGauge = null;
		}
		if (mGetItems != null)
		{
			mGetItems.Clear();
			mGetItems = null;
		}
		if (mMvpGirl != null)
		{
			DataVoices.Clear( mMvpGirl.GID );
		}
		// These entries only wrap players, which are deleted above through mItemCellAe and
		// mGGCellAe, so here the list only drops references.
		if (mItemCell != null)
		{
			for (int i = 0; i < mItemCell.Count; i++)
			{
				if (mItemCell[i] != null)
				{
					mItemCell[i] = null;
				}
			}
			mItemCell.Clear();
			mItemCell = null;
		}
		if (mGGCell != null)
		{
			for (int i = 0; i < mGGCell.Count; i++)
			{
				if (mGGCell[i] != null)
				{
					mGGCell[i] = null;
				}
			}
			mGGCell.Clear();
			mGGCell = null;
		}

		mBattleMap = null;

    }

    /// <summary>
    /// ロード直後にアニメーションを作成
    /// </summary>
    public override void DispStart()
	{

		SetActive( true );

		// Both atlases were reserved in Load; the MVP atlas stays null when there is no MVP, and
		// the GirlsFull layer is then left unchanged.
		mAtlas = Loader.Atlas.Create( "Atlas/BattleResult", true, true );
		mCellAtlas = Loader.Atlas.Create( "Atlas/CommonList", true, true );

		if( mMvpGirl != null )
		{
			mMvpGirlAtlas = Loader.Atlas.Create( OriginData.GirlsToFullAtlasId( mMvpGirl.GID ), true, true );
		}
		else
		{
			mMvpGirlAtlas = null;
		}

		mAe[(int)AEDATA.BG].Play();

        mAe[(int)AEDATA.STRATEGY_TITLE]["QuestCategory"].String = mMapName;
		mAe[(int)AEDATA.STRATEGY_TITLE]["QuestTitle"].String = mOperationName;

		// Nests the gauge player inside the status flow player, so both animations move together.
		mAe[(int)AEDATA.STATUS_FLOW]["GagePos"] = new Garrimex.AeLayerAe( mAe[(int)AEDATA.RESULT_GAGE] );
		mAe[(int)AEDATA.RESULT_GAGE].Play();

		// Non-boss windows are numbered only over active slots. With active slots 0, 2 and 5, the
		// layers used are HpGirlsBig, HpGirls1 and HpGirls2. The enemy loop below restarts the
		// count at 1.
		int ally_count = 1;
		//自軍パイロットステータス
		for( int i = 0; i < 6; i++ )
		{
			if(mBattleTeam.Unit[i].IsActive( false ) == false )
			{
				continue;
			}
			if( i == 0 ) // 0番目はボスキャラ
			{
				mStatusAlly[i].Init();
				mAe[(int)AEDATA.STATUS_FLOW]["HpGirlsBig"] = new Garrimex.AeLayerAe( mStatusAlly[i].Ae );
			}
			else
			{
				mStatusAlly[i].Init();
				mAe[(int)AEDATA.STATUS_FLOW]["HpGirls" + ally_count.ToString()] = new Garrimex.AeLayerAe( mStatusAlly[i].Ae );
				ally_count++;
			}
			mStatusAlly[i].Ae.Play();
		}

		//敵パイロット
		ally_count = 1;
		for ( int i = 0; i < 6; i++ )
		{
			if(mEnemy.Unit[i].IsActive( false ) == false )
			{
				continue;
			}
			if ( i == 0 ) // 0番目はボスキャラ
			{
				mStatusEnemy[i].Init();
				mAe[(int)AEDATA.STATUS_FLOW]["HpEnemyBig"] = new Garrimex.AeLayerAe( mStatusEnemy[i].Ae );
			}
			else
			{
				mStatusEnemy[i].Init();
				mAe[(int)AEDATA.STATUS_FLOW]["HpEnemy" + ally_count.ToString()] = new Garrimex.AeLayerAe( mStatusEnemy[i].Ae );
				ally_count++;
			}
			mStatusEnemy[i].Ae.Play();
		}

		//MVP娘
		if (mMvpGirlAtlas != null)
		{
			mAe[(int)AEDATA.GIRLS_EXP]["GirlsFull"] = mMvpGirlAtlas[0];
		}

		// Team icons are numbered from 1, so TNO 0 selects "Team1".
		mAe[(int)AEDATA.GIRLS_EXP]["ProbeTeam"] = mAtlas["Team" + ( mMainTeam.TNO + 1 ).ToString()];
		mAe[(int)AEDATA.GIRLS_EXP]["UserName"].String = UserData.Root.UserName;
		mAe[(int)AEDATA.GIRLS_EXP]["GetEXp"].String = "+" + mGetExp.ToString();

		// Each user level-up restarts the rank-up animation, which plays once because Loop is
		// false.
		mUserExp = new ExpCellUser( mAe[(int)AEDATA.GIRLS_EXP], mAtlas, ()=>{
			mAe[(int)AEDATA.USER_RANKUP].Play();
			mAe[(int)AEDATA.USER_RANKUP].Loop = false;
		});

		// Uses the same filter as Load, so mAeExpGirlsCell[i] is not null here. Cells fill
		// ResultCell_Girls1, 2 and so on in slot order.
		int girl_exp_count = 1;
		for (int i = 0; i < 6; i++)
		{
			if (mBattleTeam.Unit[i].IsActive(true) == false )
			{
				continue;
			}
			if( mBattleTeam.Unit[i].IsPlanet)
			{
				continue;
			}

			mAeExpGirlsCell[i].Init();

			// The MVP badge goes to the slot whose girl is the same object as Battle.MVPGirl.
			if (mBattleTeam.Unit[i].Girl == mMvpGirl )
			{
				mAeExpGirlsCell[i].MvpOn();
			}

			string cell_layer = "ResultCell_Girls" + girl_exp_count.ToString();
			girl_exp_count++;
			mAe[(int)AEDATA.GIRLS_EXP_FLOW][cell_layer] = new Garrimex.AeLayerAe( mAeExpGirlsCell[i].Ae );
		}
		// Must run after RESULT_GAGE has loaded, because the chips are nested into its GageChips
		// layers.
		mResultGauge = new ResultGauge( mResultGaugePoint, mAe[(int)AEDATA.RESULT_GAGE], mAtlas, "Ae/Battle/ResultGageChips" );

		mAe[(int)AEDATA.USER_RANKUP]["UserRankUpFont1"].String = OriginData.SysTexts["BATTLE_RESULT_USER_FRIENDUP"];
		mAe[(int)AEDATA.USER_RANKUP]["UserRankUpFont2"].String = OriginData.SysTexts["BATTLE_RESULT_USER_RESUP"];

		BgmPlayer.Play( "Bgm/bgm006", 0.5f, true );

		// STEP.NONE keeps UpdateMain idle. The step only moves to INIT when the queue reaches the
		// entry added just after the result request.
		mStep = STEP.NONE;
		SendBattleResult( mResult );
		
		BaseAPI.AddQueue( ()=> { mStep = STEP.INIT; } );
	}

	public override void DispEnd()
	{
		SetActive( false );
	}
	public override void UpdateStart()
	{
		IsActive = true;
		// -1 means no room change is requested.
		ChangeRoom = -1;
	}

	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}
	protected override void UpdateMain()
	{

		switch (mStep)
		{
			case STEP.INIT:
				// The task calls UpdateGame every frame from here on, and ResourceDelete clears
				// it.
				mTask = new Garrimex.Task( UpdateGame, Garrimex.Priority.USER_SCENE_MAIN );
                mStep = STEP.GAME;
				mState = STATE.INIT;
				break;
            case STEP.GAME:
				break;

			case STEP.END:
				// Waits for pending loads before changing rooms.
				if (BaseLoader.IsBusy)
				{
					return;
				}
				if (bGirl ) // 娘を獲得した場合は記者招待へ飛ばす
				{
					IsActive = false;
                    ChangeRoom = 3;
                    GetStarGirlRoom.NextRoom = 0;
                }
                else
				{
					IsActive = false;
					ChangeRoom = 0;
				}
				mStep = STEP.NONE;
				break;
		}

		// BG is drawn on the back layer, and the rest on the front layer in this order, so RESULT
		// ends on top; the layer is then returned to MAIN.
		if (base.gameObject.activeSelf)
		{
			Garrimex.Graphic.SetLayer( Garrimex.Layer.BACK );
			mAe[(int)AEDATA.BG].Disp();
			Garrimex.Graphic.SetLayer( Garrimex.Layer.FRONT );
			mAe[(int)AEDATA.STRATEGY_TITLE].Disp();
			mAe[(int)AEDATA.STATUS_FLOW].Disp();
			mAe[(int)AEDATA.GET_ITEM].Disp();
			mAe[(int)AEDATA.GIRLS_EXP].Disp();
			mAe[(int)AEDATA.GIRLS_EXP_FLOW].Disp();
			mAe[(int)AEDATA.USER_RANKUP].Disp();
			mAe[(int)AEDATA.NEXT_BTN].Disp();
			mAe[(int)AEDATA.RESULT].Disp();
			Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
		}

	}

	//----------------
	// Update command.
	//----------------
	private void UpdateGame()
	{
		// Each state moves through mSubState steps, and most steps wait for an animation's
		// EndFrame or a tap before moving on.
		switch( mState )
		{
			case STATE.NONE:
				break;

			case STATE.INIT:
				mAe[(int)AEDATA.STRATEGY_TITLE].Play();
				mAe[(int)AEDATA.NEXT_BTN].Play();
				ChangeState( STATE.STATUS_FLOW );
				break;

			case STATE.STATUS_FLOW:
				if( mSubState == 0 )
				{
					// Steps 0 to 3 chain the status flow segments: "in" once, "loop", "Gage_in"
					// once, then "Gage_loop" with the gauge chips started.
					mAe[(int)AEDATA.STATUS_FLOW].Play( "in" );
					mAe[(int)AEDATA.STATUS_FLOW].Loop = false;
					mSubState++;
				}
				else if( mSubState == 1 )
				{
					if (mAe[(int)AEDATA.STATUS_FLOW].EndFrame)
					{
						mAe[(int)AEDATA.STATUS_FLOW].Play( "loop" );
						mAe[(int)AEDATA.STATUS_FLOW].Loop = true;
						mSubState++;
					}
				}
				else if( mSubState == 2 )
				{
					// Step 1 set Loop to true, so this waits for EndFrame of the looping "loop"
					// segment.
					if (mAe[(int)AEDATA.STATUS_FLOW].EndFrame)
					{
						mAe[(int)AEDATA.STATUS_FLOW].Play( "Gage_in" );
						mAe[(int)AEDATA.STATUS_FLOW].Loop = false;
						mSubState++;
					}
				}
				else if( mSubState == 3 )
				{
					if (mAe[(int)AEDATA.STATUS_FLOW].EndFrame)
					{
						mAe[(int)AEDATA.STATUS_FLOW].Play( "Gage_loop" );
						mAe[(int)AEDATA.STATUS_FLOW].Loop = true;
						mResultGauge.Play();
						mSubState++;
					}
				}
				else if( mSubState == 4 )
				{
					// Polled every frame until both sides of the gauge have finished their chips.
					bool result_end = mResultGauge.EndCheck();

					if( result_end )
					{
						mSubState++;
					}
				}
				else if( mSubState == 5 )
				{
					if (mAe[(int)AEDATA.STATUS_FLOW].EndFrame)
					{
						//結果ボイス
						// Aは最下段.
						if( (int)mResult <= (int)RESULT.A )
						{
							SePlayer.Play("Se/jingle0004");
							SoundUtil.PlaySysVoice( "RES_WIN" );
						}
						else if ( (int)RESULT.C <= (int)mResult )
						{
							SePlayer.Play("Se/jingle0004");
							SoundUtil.PlaySysVoice( "RES_LOSE" );
						}

						mAe[(int)AEDATA.RESULT].Play( "in" );
						mAe[(int)AEDATA.RESULT].Loop = false;
						mAe[(int)AEDATA.STATUS_FLOW].Play( "Gage_loop" );
						mAe[(int)AEDATA.STATUS_FLOW].Loop = true;
						mSubState++;
					}
				}
				else if( mSubState == 6 )
				{
					if( mAe[(int)AEDATA.RESULT].EndFrame )
					{
						mAe[(int)AEDATA.RESULT].Play( "loop" );
						mAe[(int)AEDATA.RESULT].Loop = true;
						mSubState++;
					}
				}
				else if ( mSubState == 7 )
				{
					// Two taps are needed: the first stops the result animation, and the second
					// moves on to the experience screen.
					if( Garrimex.Touch.End() )
					{
						mAe[(int)AEDATA.RESULT].Stop();
						mSubState++;
					}
				}
				else if( mSubState == 8 )
				{
					if (Garrimex.Touch.End())
					{
						SePlayer.Play("Se/sysse0002");
						//母艦ボイス

						if (mMvpGirl != null)
						{
							SoundUtil.PlayGirlsVoice( mMvpGirl.GID, "BTL_SG_MVP" );
						}

						mAe[(int)AEDATA.STATUS_FLOW].Stop();

						mAe[(int)AEDATA.GIRLS_EXP].Play();
						mAe[(int)AEDATA.GIRLS_EXP_FLOW].Play( "in" );
						mAe[(int)AEDATA.GIRLS_EXP_FLOW].Loop = false;
						ChangeState( STATE.GIRLS_EXP );
					}
				}
				break;

			case STATE.GIRLS_EXP:
				if( mSubState == 0 )
				{
					// The looping sound and every count-up start together once the flow "in"
					// segment ends.
					if (mAe[(int)AEDATA.GIRLS_EXP_FLOW].EndFrame)
					{
						mSe = SePlayer.Play( "Se/sysse0044", 1, 1f, true );
                        

                        // ループ再生直後、加算を開始する
                        mAe[(int)AEDATA.GIRLS_EXP_FLOW].Play( "loop" );
                        mAe[(int)AEDATA.GIRLS_EXP_FLOW].Loop = true;

						foreach (ExpCellGirls exp in mAeExpGirlsCell)
						{
							if (exp != null)
							{
								exp.AddStart();
							}
						}
						mUserExp.AddStart();

						mSubState++;
					}
				}
				else if( mSubState == 1 )
				{
					// A tap completes every count-up in this same frame, so the check below passes
					// at once.
					if (Garrimex.Touch.End())
					{
						foreach (ExpCellGirls exp in mAeExpGirlsCell)
						{
							if (exp != null)
							{
								exp.AddSkip();
							}
						}
						mUserExp.AddSkip();
					}

					// Despite its name, this is true while any cell is still counting.
					bool isExpCompleted = false;

					foreach (ExpCellGirls exp in mAeExpGirlsCell)
					{
						if (exp != null)
						{
							isExpCompleted |= exp.IsAction;
						}
					}

					isExpCompleted |= mUserExp.IsAction;

					if (!isExpCompleted)
					{
						if( mSe != null )
						{
							mSe.Stop( 0 );
						}
						mSubState++;
					}
				}
				else if( mSubState == 2 )
				{
					if (Garrimex.Touch.End())
					{
						SePlayer.Play("Se/sysse0002");

						mAe[(int)AEDATA.GIRLS_EXP].Stop();
						mAe[(int)AEDATA.GIRLS_EXP_FLOW].Stop();
						mAe[(int)AEDATA.USER_RANKUP].Stop();

						mAe[(int)AEDATA.GET_ITEM].Play();

						ChangeState( STATE.GET_ITEM );

						// Reset after ChangeState so the first item appears 6 frames after
						// entering GET_ITEM.
						mFrameCount = 0;
					}
				}
				break;

			case STATE.GET_ITEM:
				// With 3 items, cells appear on frames 6, 12 and 18, and the state advances on
				// frame 18. With an empty list, the check below passes on the first frame, before
				// any index is read, since the frame count is only 1 then.
				if( mSubState == 0 )
				{
					mFrameCount++;
					if ( mFrameCount > DROP_MATERIAL_DISP_FRAME )
					{
						mFrameCount = 0;
						mItemCell[mCellCount].PlayCell( ref mNormalCount, ref mBonusCount );
						mItemCell[mCellCount].PlaySe();
						mCellCount++;
					}

					// A tap reveals every remaining cell at once and plays one sound for the
					// highest rarity among them.
					if( Garrimex.Touch.End() || mCellCount >= mItemCell.Count )
					{
						//mCellCount以降の要素をすべて表示する
						for (int i = mCellCount; i < mItemCell.Count; ++i)
						{
							mItemCell[i].PlayCell( ref mNormalCount, ref mBonusCount );
						}
						ResultCell.PlaySeMax( mCellCount, mItemCell.ToArray() );

						mFrameCount = 0;
						mCellCount = 0;
						mNormalCount = 0;
						mBonusCount = 0;
						mSubState++;
					}
				} 
				else if( mSubState == 1 )
				{
					// Same reveal as the items; the counters were reset so the GG layers start at
					// 1.
					mFrameCount++;
					if ( mFrameCount > DROP_MATERIAL_DISP_FRAME )
					{
						mFrameCount = 0;
						mGGCell[mCellCount].PlayCell( ref mNormalCount, ref mBonusCount );
						mGGCell[mCellCount].PlaySe();
						mCellCount++;
					}

					if (Garrimex.Touch.End() || mCellCount >= mGGCell.Count )
					{
						//mCellCount以降の要素をすべて表示する
						for ( int i = mCellCount; i < mGGCell.Count; ++i )
						{
							mGGCell[i].PlayCell( ref mNormalCount, ref mBonusCount );
						}
						ResultCell.PlaySeMax( mCellCount, mGGCell.ToArray() );

						mFrameCount = 0;
						mCellCount = 0;
						mNormalCount = 0;
						mBonusCount = 0;
						mSubState++;
					}
				}
				else if( mSubState == 2 )
				{
					if (Garrimex.Touch.End())
					{
						SePlayer.Play("Se/sysse0002");

						// STATE.END runs on the next frame and hands control back to UpdateMain.
						ChangeState( STATE.END );
					}
				}
				break;

			case STATE.END:
				//通信表示終了
				BaseLoader.Enable = false;
				mStep = STEP.END;
				ChangeState( STATE.NONE );
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// 同期ステートを変更する
	/// </summary>
	/// <param name="_state"></param>
	private void ChangeState( STATE _state )
	{
		// Every state change restarts at step 0; setting mState directly would keep a stale step.
		mState = _state;
		mSubState = 0;
	}

	/// <summary>
	/// サーバーをバックグランドで接続
	/// </summary>
	private void SendBattleResult(RESULT result)
	{
		//今回のバトルで使用したロボットを抽出
		int[] robot_duids;
		// Robots come from the main team, skipping planet units and non-positive DUIDs.
		IEnumerable<int> robot_duid_list = mMainTeam.Unit.Where( a => a.Robot != null && !a.IsPlanet && a.Robot.DUID > 0 ).Select( a => a.Robot.DUID );

		if (robot_duid_list.ToArray().Length > 0)
		{
			robot_duids = robot_duid_list.ToArray();
		}
		else
		{
			// An empty list is sent as a single -1, so the server always gets at least one
			// element; the same applies to the arrays below.
			robot_duids = new int[] { -1 };
		}

		//今回のバトルで使用したロボットのHPを抽出
		int[] robot_hps;
		IEnumerable<int> robot_hp_list = mMainTeam.Unit.Where( a => a.Robot != null && !a.IsPlanet && a.Robot.DUID > 0 ).Select( a => a.Robot.HpNow );

		if (robot_hp_list.ToArray().Length > 0)
		{
			robot_hps = robot_hp_list.ToArray();
		}
		else
		{
			robot_hps = new int[] { -1 };
		}

		//バトルで出撃した娘を検索
		int[] girl_duids;
		// Sortied girls come from the battle team, not from the main team used for robots.
		IEnumerable<int> girl_duid_list = mBattleTeam.Unit.Where( a => a.IsActive( true ) && !a.IsPlanet && a.Girl.DUID > 0 ).Select( a => a.Girl.DUID );

		if (girl_duid_list.ToArray().Length > 0)
		{
			girl_duids = girl_duid_list.ToArray();
		}
		else
		{
			girl_duids = new int[] { -1 };
		}

		//バトルで出撃して戦闘不能になった娘を検索
		int[] dead_duids;
		IEnumerable<int> dead_duid_list = mMainTeam.Unit.Where( a => a.Girl != null && a.Girl.IsDead && a.Girl.DUID > 0 ).Select( a => a.Girl.DUID );

		if ( dead_duid_list.ToArray().Length > 0)
		{
			dead_duids = dead_duid_list.ToArray();
		}
		else
		{
			dead_duids = new int[] { -1 };
		}

		//倒した敵の娘を検索
		string[] dead_enemys = new string[6];
		// Always six entries: the girl's GID for an active enemy whose robot is broken, "NONE" for
		// the rest.
		for ( int i = 0; i < dead_enemys.Length; i++ )
		{
			dead_enemys[i] = mEnemy.Unit[i].IsActive(false) && mEnemy.Unit[i].Robot.IsBroken ? mEnemy.Unit[i].Girl.GID : "NONE";
		}

		//MVP娘
		int mvp_duid = mMvpGirl != null ? mMvpGirl.DUID : -1;

		//惑星エネミーにロボットの耐久度同期
		int planet_fatigue = 0;
		int planet_hp = 0;
		// The planet values stay 0 without a friend unit, and fatigue stays 0 unless this is a
		// planet battle with recorded hits.
		if(UserData.Strategy.Friend != null)
		{
			if( UserData.Strategy.IsPlanetBattle &&
				Battle.HitCounter.ContainsKey( UserData.Strategy.Friend.Unit.Girl ) )
			{
				Battle.HitCount count = Battle.HitCounter[UserData.Strategy.Friend.Unit.Girl];
				planet_fatigue = GameCalc.BattleFatigue( UserData.Strategy.Friend.Unit.Robot, count.MainHit, count.SubHit );
			}
			planet_hp = UserData.Strategy.Friend.Unit.Robot.HpNow;
		}

		//大ボス:LotteryId
		string boss_lottery_ids = string.Empty;
		string destroy_boss_parts = string.Empty;
		if(mBattleMap.GetPointEvent( mMapPoint ).type == EVENT_OBJECT.BIGBOSS)
		{
			// A missing DestroyBossParts array gives "NONE" for the lottery id.
			boss_lottery_ids = Battle.DestroyBossParts != null && Battle.DestroyBossParts[0] != "NONE" ? mBattleMap.GetBigBossGirlDropId( mMapPoint ) : "NONE";
			if( Battle.DestroyBossParts != null )
			{
				destroy_boss_parts = BaseAPI.setStringArray( Battle.DestroyBossParts );
			}
		}

		//キャラ固有イベント
		string chara_event_flag = string.Empty;
		// The event flag is only sent for S or A, and only when an active main team unit has the
		// event's girl.
		if( result == RESULT.S || result == RESULT.A )
		{
			string event_id = mBattleMap.GetCharaEvent( mMapPoint );
			if( !string.IsNullOrEmpty( event_id ) )
			{
				string ev_girl = OriginData.GirlsEvents[event_id].GirlID;
				TeamUnit target = Array.Find<TeamUnit>( mMainTeam.Unit, ( a ) =>{ return (a.IsActive( true ) && a.Girl.GID == ev_girl);}) ;
				if( target != null)
				{
					chara_event_flag = OriginData.GirlsEvents[event_id].FlagId;
				}
			}
		}

		// The two lists are filled in step and stay parallel: one fatigue per active main team
		// girl, computed with zero hits when none are recorded.
		List<int> fatigue_girl_duids = new List<int>();
		List<int> fatigues = new List<int>();
		for(int i =0; i<6; i++)
		{
			if(!mMainTeam.Unit[i].IsActive( false ))
			{
				continue;
			}
			fatigue_girl_duids.Add( mMainTeam.Unit[i].Girl.DUID );
			if(Battle.HitCounter.ContainsKey(mMainTeam.Unit[i].Girl))
			{
				Battle.HitCount count = Battle.HitCounter[mMainTeam.Unit[i].Girl];
				fatigues.Add( GameCalc.BattleFatigue( mMainTeam.Unit[i].Robot, count.MainHit, count.SubHit ) );
			}
			else
			{
				fatigues.Add( GameCalc.BattleFatigue( mMainTeam.Unit[i].Robot, 0, 0 ) );
			}
		}
		if( Battle.HitCounter != null )
		{
			// Cleared only after every read above, since the fatigue values depend on it.
			Battle.HitCounter.Clear();
		}

		// The strategy state is set before the arguments are built, so the server receives the
		// EVENT_AFTER value.
		BaseAPI.AddQueue( () => { UserData.Strategy.State = StrategyData.STATE.EVENT_AFTER;
												WebAPI.Battle.result( mMapNo.ToString(),
														mBattleMap.GetPointName(mMapPoint),
														UserData.Strategy.TeamNo,
													  ( int )result,
													  dead_enemys,
													  robot_duids,
													  robot_hps,
													  girl_duids,
													  mvp_duid,
													  dead_duids,
													  ( int )UserData.Strategy.State,
														UserData.Strategy.BattleTeamID,
													  planet_fatigue,
													  planet_hp,
													  boss_lottery_ids,
													  UserData.Strategy.SpGauge,
													  destroy_boss_parts,
													  chara_event_flag,
													  GameCalc.CalcDropBonus(mBattleTeam.GetTotalFind()),
                            OriginData.Missions[mMapNo].StarSystemID,
													  fatigue_girl_duids.ToArray(),
													  fatigues.ToArray(),
													  UserData.Strategy.Withdraw,
														//成功時処理===================================================
														() =>
														{
                    //母艦娘のボイス再生時、出撃回数加算
                    if (mMvpGirl != null)
                    {
                        UserData.ULog.GirlsBook[mMvpGirl.GID].MvpTimes++;
                    }

															//マップランク保存
															RESULT rank = UserData.StageScore.GetRank( mBattleMap.MapNo, mBattleMap.GetPointName( mMapPoint ) );
															// The stored rank is replaced when none exists or
															// when its enum value is larger, so the smaller
															// value is kept.
															if( rank == RESULT.NONE || rank > result )
															{
																UserData.StageScore.SetRank( mBattleMap.MapNo, mBattleMap.GetPointName(mMapPoint), result );
															}

															//角報酬をセット
															int userLevel = BaseAPI.getInt( BaseAPI.DATA.LV );	// ユーザーレベル.
																int userExp = BaseAPI.getInt( BaseAPI.DATA.EXP );	// ユーザー経験値.
															// The credit is read before SetResult, and the
															// GetCredit label later shows Root.Credit minus this
															// value.
															int userCredit = UserData.Root.Credit;
															int userCreditLast = BaseAPI.getInt( BaseAPI.DATA.CREDIT );
															int max = UserData.Root.FriendHolderMax;
															int maxLast = BaseAPI.getInt( BaseAPI.DATA.HOLDER_MAX_FRIEND );
															UserData.Root.SetResult( userLevel, userExp, userCreditLast, maxLast );

															// The rank-up lines are shown only when the server's
															// friend holder maximum exceeds the local one.
															bool isMaxUp = maxLast > max;
															mAe[(int)AEDATA.USER_RANKUP]["UserRankUpFont1"].Visible = isMaxUp;
															mAe[(int)AEDATA.USER_RANKUP]["UserLvUp1_1"].Visible = isMaxUp;
															mAe[(int)AEDATA.USER_RANKUP]["UserLvUp1_2"].Visible = isMaxUp;
															mAe[(int)AEDATA.USER_RANKUP]["UserLvUp1_3"].Visible = isMaxUp;

															//フラグセット
															LitJson.JsonData flag_set = BaseAPI.getData(BaseAPI.DATA.FLAG_RESULT);
															if(flag_set != null )
															{
																UserData.UFlag.Set( BaseAPI.getString( flag_set, BaseAPI.DATA.FLAG ), BaseAPI.getInt( flag_set, BaseAPI.DATA.STATUS ) );
															}

															//女経験値獲得
															LitJson.JsonData pilots = BaseAPI.getData( BaseAPI.DATA.PILOT );
															// Updates the level and experience of each pilot and
															// passes the current fatigue back, leaving fatigue
															// for the sync at the end.
															for( int i = 0; i < pilots.Count; i++ )
															{
																int id = BaseAPI.getInt( pilots, i, BaseAPI.DATA.ID );
																HoldGirl girl = UserData.Girls[id];
																int lv = BaseAPI.getInt( pilots, i, BaseAPI.DATA.LV );
																int exp = BaseAPI.getInt( pilots, i, BaseAPI.DATA.EXP );
																girl.SetResult( exp, lv, girl.Fatigue); //疲労度の更新は別で行うのでここでは変更しない
															}

															//新規女獲得
															LitJson.JsonData pilot_new = BaseAPI.getData( BaseAPI.DATA.PILOT_NEW );
															if( pilot_new != null )
															{
																HoldGirl gainedGirl = new HoldGirl();
																gainedGirl.SetServerData( pilot_new[0] );

																// The book flag is read before the girl is stored,
																// and the result is passed to GetStarGirlRoom along
																// with the girl.
																bool isNew = ( UserData.ULog.GirlsBook[gainedGirl.GID].Flag & 0x02 ) == 0;
																UserData.Girls.Set( gainedGirl );

																GetStarGirlRoom.GetGirl = gainedGirl;
																GetStarGirlRoom.IsNew = isNew;
																bGirl = true;
																UserData.DropList.Set(mMapNo, REWORD.REWARD_GIRL, gainedGirl.GID);
															}

															//新規ロボット獲得
															LitJson.JsonData robot_new = BaseAPI.getData( BaseAPI.DATA.ROBOT_NEW );
															if( robot_new != null )
															{
																for( int i = 0; i < robot_new.Count; i++ )
																{
																	// Cells are tied to the six preallocated GG players,
																	// so the index doubles as the player slot.
																	if ( i >= DROP_GG_MAX ) //6体以上のGGドロップはないので6体以上のデータが来たら問題あり
																	{
																		break;
																	}

																	HoldRobot new_robot = new HoldRobot();
																	new_robot.SetServerData( robot_new[i] );

																	bool is_new = (UserData.ULog.RobotsBook[new_robot.RID].Flag & 0x02) == 0;
																	UserData.Robots.Set( new_robot );

																	//Cell生成
																	int num = i;
																	// The list cell is filled, started and nested into
																	// its reveal player; the ResultCellGG added below
																	// nests that player into GET_ITEM when it is
																	// revealed.
																	CommonCellUtils.GGCell_Setup( new_robot, mGGCellChild[num], mCellAtlas );
																	mGGCellChild[i].Play();
																	mGGCellChild[i]["NewMark"].Visible = is_new;
																	mGGCellAe[i]["GetGG"] = new Garrimex.AeLayerAe( mGGCellChild[i] );
																	int rare = BaseAPI.getInt(robot_new[i], BaseAPI.DATA.RARE);
																	bool isDropBonus = BaseAPI.getInt(robot_new[i], BaseAPI.DATA.DROP_BONUS) == 1;
																	mGGCell.Add( new ResultCellGG( mAe[(int)AEDATA.GET_ITEM], mGGCellAe[i], rare, isDropBonus ) );
																	UserData.DropList.Set(mMapNo, REWORD.REWARD_GGEAR, new_robot.RID);
																}
															}

															//アイテムゲット
															LitJson.JsonData other_new = BaseAPI.getData( BaseAPI.DATA.OTHER_NEW );
															if( other_new != null )
															{
																for( int i = 0; i < other_new.Count; i++ )
																{
																	// Cells are tied to the sixteen preallocated item
																	// players.
																	if (i >= DROP_MATERIAL_MAX)	//17個以上の素材ドロップはないので17回以上ループする場合は問題あり
																	{
																		break;
																	}

																	string reward_type = BaseAPI.getString(other_new[i], BaseAPI.DATA.REWARD_TYPE);
																	LitJson.JsonData reward = BaseAPI.getData(other_new[i], BaseAPI.DATA.REWARD);
																	int rare = BaseAPI.getInt(other_new[i], BaseAPI.DATA.RARE);
																	bool isDropBonus = BaseAPI.getInt(other_new[i], BaseAPI.DATA.DROP_BONUS) == 1;
																	int c = i;
																	// The cell is added before the type switch, so an
																	// unknown reward type still gets a cell, but without
																	// an icon or stars.
																	mItemCell.Add( new ResultCellItem( mAe[(int)AEDATA.GET_ITEM], mItemCellAe[c], rare, isDropBonus ) );
                                    
																	switch (reward_type)
																	{
																		case "REWARD_MATERIAL":
																			HoldMaterial material = new HoldMaterial();
																			material.SetServerData( reward );

																			bool isNewMaterial = ( UserData.ULog.MaterialsBook[material.MID].Flag & 0x02 ) == 0;
																			UserData.Materials.Set(material);

																			SetMaterialCell( mItemCellAe[c], mAtlas, material, isNewMaterial );
																			UserData.DropList.Set(mMapNo, REWORD.REWARD_MATERIAL, material.MID);
																			break;

																		case "REWARD_FOOD":
																			string food_fid = BaseAPI.getString( reward, BaseAPI.DATA.TYPE );
																			bool isNewFood = ( UserData.ULog.FoodsBook[food_fid].Flag & 0x02 ) == 0;
																			HoldFood food = UserData.Foods.SetServerData( reward );
																			SetFoodCell( mItemCellAe[c], mAtlas, food, isNewFood );
																			UserData.DropList.Set(mMapNo, REWORD.REWARD_FOOD, food.FID);
																			break;

																		case "REWARD_ITEM":
																			string item_iid = BaseAPI.getString( reward, BaseAPI.DATA.TYPE );
																			bool isNewItem = ( UserData.Items[item_iid].Get == false ) ? true : false;
																			HoldItem item = UserData.Items.SetServerData( reward );
																			SetItemCell( mItemCellAe[c], mAtlas, item, isNewItem );
																			UserData.DropList.Set(mMapNo, REWORD.REWARD_ITEM, item.IID);
																			break;
																	}
																}
															}

															//女経験値ゲージセット
															foreach (ExpCellGirls exp in mAeExpGirlsCell)
															{
																if (exp != null)
																{
																	exp.SetExp( exp.Girl.LastExperience, exp.Girl.Experience );
																}
															}

															//クレジットゲッゾゲージセット
															mAe[(int)AEDATA.GET_ITEM]["GetCredit"].String = ( UserData.Root.Credit - userCredit ).ToString();
															// These labels are filled here, before GET_ITEM is
															// reached, because UpdateGame only starts after the
															// queue entry that follows this request.
															mAe[(int)AEDATA.GET_ITEM]["AllCredit"].String = UserData.Root.Credit.ToString();

															//ユーザー経験値セット
															mUserExp.SetExp( UserData.Root.UserExperienceLast, UserData.Root.UserExperience );

															//惑星HP同期
															LitJson.JsonData planet = BaseAPI.getData( BaseAPI.DATA.PLANET );
															// The planet friend's fatigue and HP are overwritten
															// with the server values when both the data and the
															// friend exist.
															if( planet != null )
															{
																if( UserData.Strategy.Friend != null )
																{
																	UserData.Strategy.Friend.Unit.Girl.Fatigue = BaseAPI.getInt( planet, BaseAPI.DATA.FATIGUE );
																	UserData.Strategy.Friend.Unit.Robot.HpNow = BaseAPI.getInt( planet, BaseAPI.DATA.HP );
																}
															}

															//疲労度同期
															LitJson.JsonData fatigues = BaseAPI.getData(BaseAPI.DATA.FATIGUES);
															if(fatigues != null)
															{
																// Fatigue for each listed girl is taken from the
																// server, which completes the update the pilot loop
																// left out.
																for(int i =0; i< fatigues.Count; i++)
																{
																	HoldGirl girl = UserData.Girls[BaseAPI.getInt( fatigues, i, BaseAPI.DATA.ID )];
																	girl.Fatigue = BaseAPI.getInt( fatigues, i, BaseAPI.DATA.FATIGUE );
																}
															}
														},

														//失敗時==========================================================
														null	// 失敗時.
													  ); } );
	}
}
