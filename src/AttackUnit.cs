/*
 * Keeps an attack unit in formation around its flag unit. GetFormationPos turns the unit's local
 * offset by the flag's formation forward and adds it to the flag's map position. Routine_Move
 * steers toward that point each tick. Routine_SubFind drops the sub-arms target while the unit is
 * away from its slot. Once the unit has arrived and the flag reports IsNear, movement only copies
 * the flag's forward direction until the flag stops being near.
 */
using UnityEngine;

//=========================================
//バトルに参加する攻撃ユニットクラス
//=========================================
public class AttackUnit : GirlsUnit
{
    //=========================================
    //コンストラクタ
    //=========================================
    public AttackUnit(FlagUnit flag, int unitNo, HoldGirl girl, HoldRobot robot, HoldArms[] arms) : base(flag.Force, unitNo, girl, robot, arms)
    {
        FlagShip = flag;
    }

    //=========================================
    //隊列表示座標を取得
    //=========================================
    public override Vector3 GetFormationPos()
    {
		// LocPos is in formation space, so rotating it by the flag's formation forward keeps the
		// slot on the same side of the flag as the flag turns.
		var offest = Quaternion.LookRotation(FlagShip.mFormForward, Battle.WorldUp) * LocPos;
        return FlagShip.MapPos + offest;
    }

    //=========================================
    //サブ武装ターゲット捜索
    //=========================================
    protected override void Routine_SubFind()
    {
        //隊列の位置から離れている場合はターゲットを外す
        if (IsSubArmsReady && m_SubArmsTimeFlag.Check)
        {
            //ターゲットの位置を隊列座標に置き換え
            var pos = GetFormationPos();
            var distance = Vector3.Distance(MapPos, pos);

            // More than one map unit from the slot clears the target and skips the base search for
            // this tick.
            if (distance > 1f)
            {
                SubArmsTarget = null;
                return;
            }
        }

        base.Routine_SubFind();
    }

    //=========================================
    //移動ルーチン
    //=========================================
    protected override void Routine_Move()
    {
        //接近後は移動速度を合わせる
        if (IsNear)
        {
            // IsNear stays latched only while the flag is near; once it drops, the next call runs
            // the full approach path again.
            IsNear = FlagShip.IsNear;
            PlayMotion(MotionId.MOVE_N, false);

            // MapPos is not changed on this path; only the move direction follows the flag.
            m_MoveVec = FlagShip.mFormForward;

            return;
        }

        var newMapPos = GetFormationPos();
        m_MoveVec = newMapPos - MapPos;

        var speed = FlagShip.GetSpeed();

        //隊列の位置へ補間移動
        if (!IsArrived(m_MoveVec.magnitude, ARRIVAL_DISTANCE))
        {
            // Catch-up speed of 1.5 times the flag's speed while still beyond ARRIVAL_DISTANCE.
            speed *= 1.5f;
        }
        else if (FlagShip.IsNear)
        {
            // Arrived with the flag near: latch IsNear and skip this tick's step.
            IsNear = true;
            return;
        }

        // Clamps only vectors longer than 1, so short gaps give proportional steps, e.g. a
        // remaining offset of 0.4 moves 0.4 times speed.
        if (m_MoveVec.magnitude > 1f)
        {
            m_MoveVec = m_MoveVec.normalized;
        }
        MapPos += m_MoveVec * speed;

        //移動方向によりながら移動に
        if (Vector3.Dot(m_MoveVec, Forward) > 0.0f)
        {
            // アニメーションへ切り替える
            PlayMotion(MotionId.MOVE_F, false);
        }
        else
        {
            // A move vector pointing behind the unit's facing plays the backward motion.
            PlayMotion(MotionId.MOVE_B, false);
        }
    }
}
