/*
 * Straight laser beam that grows out of the muzzle while the muzzle flash lasts, then travels as a
 * segment of fixed length. Hits are tested against the beam's whole length, from tip back by its z
 * scale. On a hit the beam is cut at the contact point. In the after phase it follows the muzzle
 * while the flash lasts, then shrinks by one step per tick until it is gone.
 */
using UnityEngine;

public class Bullet_Laser : Bullet
{
    private float m_MuzzleFlashTime;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        mTransform.localScale = new Vector3(1, 1, 0);
        ParticleSystem _particle = m_MuzzleFlash.GetComponent<ParticleSystem>();
        // The flash duration comes from its particle system, or 0.5 seconds without one.
        m_MuzzleFlashTime = _particle == null ? 0.5f : _particle.duration;
    }
    protected override void Anyway()
    {
        // Counts down in every phase, so the switch from stretching to moving happens at the same
        // time whether the beam hits or not.
        m_MuzzleFlashTime -= Time.deltaTime;
    }
    
    /// <summary>
    /// 当たる前の処理
    /// </summary>
    protected override void BeforeHit()
    {
        // ホーミング
        bool bHoming = CheckHoming(m_Muzzle.position);
        float MoveVec = Homing(bHoming);

        // 移動
        Move(bHoming, MoveVec);

        // 相手にあたったか
        // 参照測がぶつかる判定をとる
        for (int i_i = 0; i_i < TargetList.Count; ++i_i)
        {
            IBulletTarget _target = TargetList[i_i];
            foreach (Transform _mark in _target.HitMarks)
            {
                // The beam runs from its tip back along forward by its length. Hit marks are
                // tested for distance to the closest point on that segment.
                Vector3 start = mTransform.position - mTransform.forward * mTransform.localScale.z;
                Vector3 end   = mTransform.position;
                Vector3 point = _mark.position;

                Vector3 col = Dalrenex.Utility.GetClosestPoint(start, end, point);
                float _dis = Vector3.Distance(point, col);
                if (_dis < 0.5f)
                {
                    // Moves the tip to the contact point and cuts the length to reach it from the
                    // tail.
                    mTransform.position = col;
                    float distance = Vector3.Distance(start, col);
                    mTransform.localScale = new Vector3(1, 1, distance);

                    OnHit(_target, mTransform.position);
                    PhaseFunc = AfterHit;
                    return;
                }
            }
        }

        // ミスったか
        float _dis2 = Vector3.Distance(mTransform.position, m_Muzzle.position);
        // The miss range is measured from the current muzzle position.
        if (_dis2 >= MISS_DISTANCE)
        {
            OnMiss();
            PhaseFunc = AfterMiss;
            return;
        }
    }

    protected override void Move(bool bHoming, float a, float spd_rate = 1)
    {
        // Unlike the base Move, this ignores spd_rate.
        float _move_amt = m_SpdPerFrm * GameCalc.BattleSpeed;
        if (bHoming && a < HOMING_CHK)
        {
            float _dis = Vector3.Distance(mTransform.position, m_HitMark.position);
            _move_amt = Mathf.Min(_dis, _move_amt); // ぶつかって着弾弾制御
        }

        // Length the beam would have after this step, measured from the current muzzle.
        float distance = Vector3.Distance(m_Muzzle.position, mTransform.position) + _move_amt;
        // レーザーの発射時間中は銃口に居続ける
        if (m_MuzzleFlashTime > 0f)
        {
            // While firing, the tail stays at the muzzle and only the tip advances. Afterwards the
            // whole segment moves forward.
            mTransform.localScale = new Vector3(1, 1, distance);
            mTransform.position = m_Muzzle.position + mTransform.forward * distance;
        }
        else
        {
            mTransform.position += mTransform.forward * _move_amt;
        }
    }

    protected override void AfterHit()
    {
        float distance = mTransform.localScale.z;
        // While firing, the added step and the step taken away below cancel out, so the length
        // stays the same and only the heading follows the muzzle.
        if (m_MuzzleFlashTime > 0f)
        {
            // レーザー発射中は自機と方位を追従
            distance += m_SpdPerFrm * GameCalc.BattleSpeed;
            Vector3 forward = mTransform.position - m_Muzzle.position;
            if (forward != Vector3.zero) mTransform.forward = forward;
        }

        // 相手が死んだ場合はマズルから敵方向へにじり寄る
        distance -= m_SpdPerFrm * GameCalc.BattleSpeed;
        if (distance > 0f)
        {
            mTransform.localScale = new Vector3(1, 1, distance);
        }
        else
        {
            Stop();
        }
    }
    protected override void AfterMiss()
    {
        AfterHit();
    }
}
