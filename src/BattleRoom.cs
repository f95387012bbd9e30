/*
 * Runs one battle as a room. ResourceLoad turns the room on, adds either a SkipBattle or a
 * NormalBattle component and sets it up from the current strategy state and the next map point.
 * The display and update hooks pass through to that component, and UpdateMain runs its Game and
 * Disp each frame while their flags are set. The BattleEnd callback given to SetParam asks for
 * room change 2, and ResourceDelete destroys the component and turns the room off.
 */
using UnityEngine;

/// <summary>
/// 戦闘ルーム
/// </summary>
public class BattleRoom : BaseRoom
{
    /// <summary> 戦闘 </summary>
    private Battle m_Battle;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BattleRoom()
        :
        base()
    {
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Init()
    {

    }

    /// <summary>
    /// 終了
    /// </summary>
    protected override void Quit()
    {

    }

    public override void ResourceLoad()
    {
        SetActive(true);
        

        //戦闘開始
        Battle.IsSkipMode = UserData.Strategy.SkipMode > StrategyData.SKIPMODE.NONE;
        // Any skip mode above NONE selects the skip battle, and only PREMIUM marks it as a premium
        // skip.
        if(Battle.IsSkipMode)
        {
            m_Battle = gameObject.AddComponent<SkipBattle>();
			((SkipBattle)m_Battle).IsPremiumSkip = (UserData.Strategy.SkipMode == StrategyData.SKIPMODE.PREMIUM);
        }
        else
        {
            m_Battle = gameObject.AddComponent<NormalBattle>();
        }
        
        int pnt_no = UserData.Strategy.PointNext;
        EVENT_OBJECT event_type = MissionMapBase.Data.MapData.GetPointEvent(pnt_no).type;
        bool bBigBoss = (event_type == EVENT_OBJECT.BIGBOSS);
        // A big boss point sets both flags: BIGBOSS gives true and true, BOSS gives false and
        // true, and any other event gives false and false.
        bool bBoss = (event_type == EVENT_OBJECT.BOSS || event_type == EVENT_OBJECT.BIGBOSS);
             
		// The stored FirstDistance is the start distance.
		m_Battle.SetParam(bBigBoss,
            bBoss,
            UserData.Strategy.SpGauge,
            MissionMapBase.Data.MapData.GetPointBg(pnt_no),
            UserData.Strategy.MapNo,
            MissionMapBase.Data.MapData.GetPointGimmick(pnt_no),
            MissionMapBase.Data.MapData.GetPointBattleObject(pnt_no),
            MissionMapBase.Data.MapData.GetEnemyAI(pnt_no,UserData.Strategy.EnemySetNo),
            UserData.Strategy.FirstDistance,
            MissionMapBase.Data.EventCutin,
            BattleEnd);
    }

    public override void ResourceDelete()
    {
        Object.Destroy(m_Battle);
        // Clearing the reference makes UpdateMain do nothing until the next ResourceLoad.
        m_Battle = null;
        SetActive(false);
    }

    /// <summary>
    /// 表示開始
    /// </summary>
    public override void DispStart()
    {
        // DispStart, DispEnd, UpdateStart and UpdateEnd use m_Battle without a null check, so
        // ResourceLoad must have run first.
        m_Battle.DispStart();
    }


    /// <summary>
    /// 表示終了
    /// </summary>
    public override void DispEnd()
    {
        m_Battle.DispEnd();
    }


    /// <summary>
    /// ゲーム開始
    /// </summary>
    public override void UpdateStart()
    {
        ChangeRoom = -1;

        m_Battle.GameStart();
    }


    /// <summary>
    /// ゲーム終了
    /// </summary>
    public override void UpdateEnd()
    {
        m_Battle.GameEnd();
        ChangeRoom = -1;
    }

    /// <summary>
    /// ゲーム毎フレーム
    /// </summary>
    protected override void UpdateMain()
    {
        if(m_Battle != null)
        {
            if(m_Battle.m_bGame)
            {
                m_Battle.Game();
            }
            if(m_Battle.m_bDisp)
            {
                m_Battle.Disp();
            }
        }
    }

    private void BattleEnd()
    {
        //リザルト画面へ遷移
        ChangeRoom = 2;
    }
}
