/*
 * Provides the base for VR mission sub-scenes and the data they share. CommonData is filled by
 * ServerRead from the arena common data API and is given to a sub-scene through Set. The protected
 * properties at the end read and write through that data, so Set must come before any of them is
 * used. Game runs whatever GameFunc holds. LoaderStop uses GameFunc to wait for the loader to go
 * idle before running a follow-up, such as the scene change that starts from a main menu tap.
 */
using Garrimex;
using System;
using System.Collections.Generic;



/// <summary>
/// VRミッション
/// </summary>
public abstract class IVRMission : ISubScene
{
    /// <summary>
    /// 共通データ
    /// </summary>
    public class CommonData : IDisposable
    {
        /// <summary>
        /// This field is static, so the team number is one value shared by every CommonData and
        /// every sub-scene, and Dispose leaves it alone.
        /// </summary>
        public static int sTeamNo = 0;
        public int[] mSorting = null;
        /// <summary>
        /// Nothing here assigns these two delegates, and the properties at the end only return
        /// them, so they stay null unless they are set from outside.
        /// </summary>
        public Action<string> SceneChange = null;
        public Action<Type> SubSceneChange = null;
        public int mArenaID = 0;
        /// <summary>
        /// Remains null until a response carries a user opponent section.
        /// </summary>
        public UserOpponentData mUserData = null;
        public bool IsRankingReset = false;
        public int mResetRank = 0;
        public int mResetRating = 0;
        public bool IsOutOfTerm = false;
        public bool IsAggregated = false;
        /// <summary>
        /// Time left until the ranking period ends, measured against the server's clock rather than
        /// the device's.
        /// </summary>
        public TimeSpan mRankingTimeSpan;
        /// <summary>
        /// Slot 0 holds total-point reward cells and slot 1 holds ranking reward cells, both filled
        /// by ServerRead.
        /// </summary>
        public List<VRMissionRewardList.BaseCell>[] mRewardList = null;
        public List<string> mBattleLog = new List<string>();
        public List<OpponentData> mRatingOpponent = new List<OpponentData>();
        public List<OpponentData> mRankingOpponent = new List<OpponentData>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonData()
        {
            // Both lists are built here so that ServerRead can add to them without null checks.
            mRewardList = new List<VRMissionRewardList.BaseCell>[2];
            for (int i = 0; i < mRewardList.Length; i++)
            {
                mRewardList[i] = new List<VRMissionRewardList.BaseCell>();
            }
        }


        /// <summary>
        /// ディスポーザ
        /// </summary>
        public void Dispose()
        {
            // Each collection is cleared and then dropped.
            if (mUserData != null)
            {
                mUserData.Clear();
                mUserData = null;
            }
            if (mBattleLog != null)
            {
                mBattleLog.Clear();
                mBattleLog = null;
            }
            if (mRatingOpponent != null)
            {
                mRatingOpponent.Clear();
                mRatingOpponent = null;
            }
            if (mRankingOpponent != null)
            {
                mRankingOpponent.Clear();
                mRankingOpponent = null;
            }
            if (mRewardList != null)
            {
                for (int i = 0; i < mRewardList.Length; i++)
                {
                    if (mRewardList[i] != null)
                    {
                        mRewardList[i].Clear();
                        mRewardList[i] = null;
                    }
                }
                mRewardList = null;
            }
        }


        /// <summary>
        /// 共通データを取得するＡＰＩ
        /// </summary>
        public void ServerRead(Action cb)
        {
            // The request is queued, and every field is filled inside the response callback, so
            // the values are valid only once cb has run.
            BaseAPI.AddQueue(() =>
            {
                WebAPI.Arena.get_arena_common_data(() =>
                {
                    // ユーザ
                    var user_opponent = BaseAPI.getData(BaseAPI.DATA.USER_OPPONENT);
                    // Each section is optional: when the server leaves one out, the matching
                    // fields keep whatever they held before.
                    if (user_opponent != null)
                    {
                        mUserData = new UserOpponentData
                        (
                            BaseAPI.getInt(user_opponent, BaseAPI.DATA.RANK),
                            BaseAPI.getInt(user_opponent, BaseAPI.DATA.RP),
                            BaseAPI.getInt(user_opponent, BaseAPI.DATA.TOTAL_RP)
                        );
                    }
                    // 前回ランキング報酬
                    var last_ranking = BaseAPI.getData(BaseAPI.DATA.LAST_RANKING);
                    if (last_ranking != null)
                    {
                        // IsRankingReset is assigned only when the last ranking section is
                        // present, and the reset rank and rating are read only when its display
                        // flag is true.
                        if (BaseAPI.strToBool(BaseAPI.getString(last_ranking, BaseAPI.DATA.RESULT_DISP)))
                        {
                            IsRankingReset = true;
                            mResetRank = BaseAPI.getInt(last_ranking, BaseAPI.DATA.RANK);
                            mResetRating = BaseAPI.getInt(last_ranking, BaseAPI.DATA.RP);
                        }
                        else
                        {
                            IsRankingReset = false;
                        }
                    }
                    // 期間情報
                    var period = BaseAPI.getData(BaseAPI.DATA.PERIOD);
                    if (period != null)
                    {
                        mArenaID = BaseAPI.getInt(period, BaseAPI.DATA.ARENA_ID);
                        // The open flag is inverted, so an open period gives IsOutOfTerm false.
                        IsOutOfTerm = !BaseAPI.strToBool(BaseAPI.getString(period, BaseAPI.DATA.OPEN));
                        IsAggregated = BaseAPI.strToBool(BaseAPI.getString(period, BaseAPI.DATA.AGGREGATE));
                        DateTime server_time = Dalrenex.Utility.ToDateTime(BaseAPI.getString(period, BaseAPI.DATA.SERVER_AT));
                        DateTime end_at = Dalrenex.Utility.ToDateTime(BaseAPI.getString(period, BaseAPI.DATA.END_AT));
                        // Example: a server time of 12:00 and an end time of 15:30 on the same day
                        // give a span of 3 hours 30 minutes.
                        mRankingTimeSpan = end_at - server_time;
                    }
                    // ログ
                    var rl = BaseAPI.getData(BaseAPI.DATA.BATTLE_LOG);
                    if (rl != null)
                    {
                        for (int i = 0; i < rl.Count; ++i)
                        {
                            DateTime battle_time = Dalrenex.Utility.ToDateTime(BaseAPI.getString(rl, i, BaseAPI.DATA.CREATED_AT));
                            // Entries are appended, so anything already in the log stays ahead of
                            // them.
                            mBattleLog.Add(MakeBattleLogText(
                                battle_time.Month,
                                battle_time.Day,
                                BaseAPI.getString(rl, i, BaseAPI.DATA.NICKNAME),
                                BaseAPI.getInt(rl, i, BaseAPI.DATA.LOG_PTN),
                                BaseAPI.getInt(rl, i, BaseAPI.DATA.RP)
                            ));
                        }
                    }
                    else
                    {
                        // When there is no log section, the list gets a single placeholder line
                        // taken from the system texts.
                        mBattleLog.Add(OriginData.SysTexts["VRMISSION_BATTLELOG_NONE"]);
                    }
                    // ランキング対戦候補
                    var arena_rank = BaseAPI.getData(BaseAPI.DATA.TOP_RANKER_LIST);
                    if (arena_rank != null)
                    {
                        for (int i = 0; i < arena_rank.Count; ++i)
                        {
                            // Top rankers go to mRankingOpponent and the ordinary candidates below
                            // go to mRatingOpponent, with the same ten fields read for each.
                            mRankingOpponent.Add(new OpponentData(
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.USER_ID),
                                BaseAPI.getString(arena_rank, i, BaseAPI.DATA.HASH),
                                BaseAPI.getString(arena_rank, i, BaseAPI.DATA.NICKNAME),
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.LV),
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.RANK),
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.RP),
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.COMBAT_POWER),
                                BaseAPI.strToBool(BaseAPI.getString(arena_rank, i, BaseAPI.DATA.WIN)),
                                BaseAPI.getString(arena_rank, i, BaseAPI.DATA.GIRL),
                                BaseAPI.getInt(arena_rank, i, BaseAPI.DATA.GIRL_LV)
                            ));
                        }
                    }
                    // 対戦候補
                    var arena_opponent = BaseAPI.getData(BaseAPI.DATA.OPPONENT_LIST);
                    if (arena_opponent != null)
                    {
                        for (int i = 0; i < arena_opponent.Count; ++i)
                        {
                            mRatingOpponent.Add(new OpponentData(
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.USER_ID),
                                BaseAPI.getString(arena_opponent, i, BaseAPI.DATA.HASH),
                                BaseAPI.getString(arena_opponent, i, BaseAPI.DATA.NICKNAME),
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.LV),
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.RANK),
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.RP),
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.COMBAT_POWER),
                                BaseAPI.strToBool(BaseAPI.getString(arena_opponent, i, BaseAPI.DATA.WIN)),
                                BaseAPI.getString(arena_opponent, i, BaseAPI.DATA.GIRL),
                                BaseAPI.getInt(arena_opponent, i, BaseAPI.DATA.GIRL_LV)
                            ));
                        }
                    }
                    // 累計ポイント報酬
                    var tr = BaseAPI.getData(BaseAPI.DATA.TOTAL_RP_REWAED_LIST);
                    if (tr != null)
                    {
                        // Total-point rewards become RatingCell entries in slot 0, and ranking
                        // rewards below become RankingCell entries in slot 1.
                        var dl = mRewardList[0];
                        for (int i = 0; i < tr.Count; ++i)
                        {
                            int id = BaseAPI.getInt(tr[i], BaseAPI.DATA.ID);
                            int point = BaseAPI.getInt(tr[i], BaseAPI.DATA.POINT);
                            string text = BaseAPI.getString(tr[i], BaseAPI.DATA.TEXT);
                            int flag = BaseAPI.getInt(tr[i], BaseAPI.DATA.FLAG);
                            var reward = BaseAPI.getData(tr[i], BaseAPI.DATA.REWARD);
                            dl.Add(new VRMissionRewardList.RatingCell(id, point, text, reward, flag));
                        }
                    }
                    // ランキング報酬
                    var rr = BaseAPI.getData(BaseAPI.DATA.RANKING_REWARD_LIST);
                    if (rr != null)
                    {
                        var dl = mRewardList[1];
                        for (int i = 0; i < rr.Count; ++i)
                        {
                            int id = BaseAPI.getInt(rr[i], BaseAPI.DATA.ID);
                            int top = BaseAPI.getInt(rr[i], BaseAPI.DATA.RANK_TOP);
                            string text = BaseAPI.getString(rr[i], BaseAPI.DATA.TEXT);
                            var reward = BaseAPI.getData(rr[i], BaseAPI.DATA.REWARD);
                            dl.Add(new VRMissionRewardList.RankingCell(id, top, text, reward));
                        }
                    }
                    // cb runs after every section has been parsed, whether or not any section was
                    // present.
                    if (cb != null)
                    {
                        cb();
                    }
                });
            });
        }


        /// <summary>
        /// バトルログテキスト作成
        /// </summary>
        private string MakeBattleLogText(int month, int day, string user_name, int ptn, int pt)
        {
            // Builds up to four lines, each ending in a newline: date, nickname, result and rating
            // change.
            string battleLog = string.Empty;
            // Month and day are printed without padding, so March 7 gives "3/7".
            battleLog += month + "/" + day + "\n";
            battleLog += user_name + "\n";
            // Patterns 0 and 1 pick the two win texts and 2 picks the first loss text; every other
            // value, negative ones included, picks the second loss text.
            if (ptn == 0)
            {
                battleLog += OriginData.SysTexts["VRMISSION_BATTLELOG_WIN1"] + "\n";
            }
            else if (ptn == 1)
            {
                battleLog += OriginData.SysTexts["VRMISSION_BATTLELOG_WIN2"] + "\n";
            }
            else if (ptn == 2)
            {
                battleLog += OriginData.SysTexts["VRMISSION_BATTLELOG_LOSE1"] + "\n";
            }
            else
            {
                battleLog += OriginData.SysTexts["VRMISSION_BATTLELOG_LOSE2"] + "\n";
            }
            // The sign is added here and the absolute value is passed on: -15 shows as "-" before
            // the formatted 15, +15 shows as "+" before it, and a change of 0 adds no rating line
            // at all.
            if (pt < 0)
            {
                battleLog += string.Format(OriginData.SysTexts["VRMISSION_BATTLELOG_RATING"], "-" + Dalrenex.Utility.ToRatingText(UnityEngine.Mathf.Abs(pt))) + "\n";
            }
            else if (pt > 0)
            {
                battleLog += string.Format(OriginData.SysTexts["VRMISSION_BATTLELOG_RATING"], "+" + Dalrenex.Utility.ToRatingText(pt)) + "\n";
            }
            return battleLog;
        }
    }

    /// <summary>
    /// Set by CheckMainMenuTap and read again when the loader stops.
    /// </summary>
    protected MainMenu.TEv mtev = null;             // メインメニューイベント
    /// <summary>
    /// Run on each Game call while it is not null; LoaderStop installs a polling function here.
    /// </summary>
    protected Action GameFunc = null;               // ゲーム
    
    
    /// <summary>
    /// 共通データ
    /// </summary>
    protected CommonData mData { get; private set; }


    /// <summary>
    /// 共通データ設定
    /// </summary>
	public void Set(CommonData data)
    {
        mData = data;
    }


    /// <summary>
    /// 開始
    /// </summary>
    protected override void Start()
    {

    }


    /// <summary>
    /// 終了
    /// </summary>
    protected override void OnDestroy()
    {
        
    }


    /// <summary>
    /// 初期化
    /// </summary>
    public override void Init()
    {

    }


    /// <summary>
    /// 描画
    /// </summary>
    public override void Disp()
    {
        
    }


    /// <summary>
	/// ゲーム
	/// </summary>
	public override void Game()
    {
        if (GameFunc != null) GameFunc();
    }


    /// <summary>
    /// ローダー停止
    /// </summary>
    protected void LoaderStop(Action onStop)
    {
        BaseLoader.Enable = false;
        // Each Game call checks the loader until it is idle. GameFunc is cleared before onStop
        // runs, so onStop may install a new GameFunc, and nulling onStop keeps it from running
        // twice.
        GameFunc = () =>
        {
            if (!BaseLoader.IsBusy)
            {
                GameFunc = null;
                if (onStop != null)
                {
                    onStop();
                    onStop = null;
                }
            }
        };
    }
    
    
    /// <summary>
    /// メインメニュータップチェック
    /// </summary>
    protected bool CheckMainMenuTap(MainMenu.TEv tev)
    {
        // The event is kept in a field, and the deferred action reads that field when it runs, not
        // the argument.
        mtev = tev;
        if (mtev != null)
        {
            LoaderStop(() =>
            {
                // A tap whose touch layer is "ReturnButton" goes to the sub-scene's OnTapReturn;
                // any other tap changes scene to the event's SceneNext.
                if (mtev.TouchLayer == "ReturnButton")
                {
                    OnTapReturn();
                }
                else
                {
                    SceneChange(mtev.SceneNext);
                }
            });
            // True tells the caller that a tap was taken and the loader stop has begun; a null
            // event gives false and changes nothing but mtev.
            return true;
        }
        return false;
    }


    /// <summary>
    /// タップリターン
    /// </summary>
    protected abstract void OnTapReturn();


    /// <summary>
    /// ユーザーデータ
    /// </summary>
    protected UserOpponentData mUserData
    {
        // Reads through mData, so Set must already have been called, and the value may be null as
        // noted on the field.
        get { return mData.mUserData; }
    }


    /// <summary>
    /// チーム番号
    /// </summary>
    protected int sTeamNo
    {
        get { return CommonData.sTeamNo; }
        set { CommonData.sTeamNo = value; }
    }


    /// <summary>
    /// ソート
    /// </summary>
    protected int[] mSorting
    {
        // Reads and writes the shared data, so every sub-scene given the same CommonData sees the
        // same sort order.
        get { return mData.mSorting; }
        set { mData.mSorting = value; }
    }


    /// <summary>
    /// シーン切り替え
    /// </summary>
	protected Action<string> SceneChange
    {
        // Returns whatever delegate CommonData holds, which is null when it was never set.
        get { return mData.SceneChange; }
    }


    /// <summary>
    /// サブシーン切り替え
    /// </summary>
	protected Action<Type> SubSceneChange
    {
        get { return mData.SubSceneChange; }
    }
}
