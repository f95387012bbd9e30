/*
 * A decoy target created for a user unit, with no arms and unit number 0. Its robot takes the
 * damage, and the raw damage from allied non-planet attackers is logged for the attacker's girl.
 * MapPos reads and writes through the Bullet_Decoy model's transform when one is attached, falling
 * back to MapPosInit. Reuse rebinds an existing decoy to a new user and girl and restores full HP.
 */
using UnityEngine;

//=========================================
//デコイとしてバトルに参加するユニットクラス
//=========================================
public class DecoyUnit : GirlsUnit
{
    /// <summary>
    /// Scene object whose transform carries the decoy's position; it may be null.
    /// </summary>
    private Bullet_Decoy mModel;
    //=========================================
    //コンストラクタ
    //=========================================
    public DecoyUnit(GirlsUnit user, HoldGirl girl, HoldRobot robot, Bullet_Decoy obj) : base(user.Force, 0, girl, robot, null)
    {
        FlagShip = user.FlagShip;
        mUser = user;
        mModel = obj;
        //敵フラグを入れないと攻撃ユニットが処理を失敗する
        m_EnemyFlag = user.m_EnemyFlag;
    }

    public GirlsUnit mUser { get; private set; }

    //=========================================
    //初期化
    //=========================================
    protected override void Init()
    {
    }


    //=========================================
    //ダメージ取得
    //=========================================
    public override int Damage(int value, GirlsUnit attacker, HoldArms arms, bool bBreak)
    {
        int dmg = Robot.Damage(value, bBreak);

        if (attacker.Force == FORCE.ALLY && !attacker.IsPlanet)
        {
            // Logs the incoming value, not the dmg the robot reports.
            UserData.ULog.GirlsUpdateDamage(attacker.Girl.GID, value);
        }

        return dmg;
    }


    #region プロパティ

    //=========================================
    //マップ座標
    //=========================================
    public override Vector3 MapPos
    {
        get
        {
            if (mModel != null)
            {
                // Reading copies the model's position into MapPosInit, so the last known position
                // is kept if the model is later null.
                MapPosInit = mModel.mTransform.position;
            }
            return MapPosInit;
        }
        set
        {
            MapPosInit = value;
            if (mModel != null)
            {
                // Writing moves the model too, so later reads return the same value.
                mModel.mTransform.position = MapPosInit;
            }
        }
    }
    #endregion

    public void Reuse(GirlsUnit user, HoldGirl girl)
    {
        mUser = user;
        FlagShip = user.FlagShip;
        Force = user.Force;
        Girl = girl;
        // Always the force opposite the user's: an allied user gives ENEMY, any other force gives
        // ALLY.
        EnemyForce = (FORCE)(Force == FORCE.ALLY ? FORCE.ENEMY : FORCE.ALLY);
        // Restores HP to maximum so a reused decoy starts undamaged.
        Robot.Repair(Robot.HpMax);

        //戦場の初期化がうまくいってないので
        m_EnemyFlag = user.m_EnemyFlag;
    }
}
