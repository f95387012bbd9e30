/*
 * Machine-gun bullet. Init_ picks an aim point, jitters it and turns the bullet to face it. Each
 * BeforeHit frame then moves the bullet and tests it against every target's hit marks. It switches
 * PhaseFunc to AfterHit on the first mark reached, or to AfterMiss once it is 50 units from the
 * launch point; both phases just call Stop.
 */
using System;
using UnityEngine;

/// <summary>
/// 機関型バレット
/// </summary>
public class Bullet_MachineGun : Bullet
{
    //=======================================================================================

    /// <summary>どちらかが確定した値 </summary>
    private Vector3 m_MuzzlePosition;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        // Captured once at launch, so the later 50-unit range check measures from where the shot
        // left, not from a muzzle that may have moved.
        m_MuzzlePosition = m_Muzzle.position;

        Vector3 hitmarkPos;
        //敵が確定していない、自軍的にはシールドをはっている、
        //または照準が対象から外れているなら、射程いっぱいの位置に着弾させる
        if (m_HitMark == null || m_User.GUnit is CoreUnit)
        {
            // The aim distance is the larger of the weapon's RangeMin and RangeCrt, converted by
            // GameCalc.RealToVirtual and laid along the bullet's current forward.
            int _range = Mathf.Max(m_ArmsUnit.Arms.RangeMin, m_ArmsUnit.Arms.RangeCrt);
            hitmarkPos = mTransform.position + mTransform.forward * GameCalc.RealToVirtual(_range);
        }
        else
        {
            hitmarkPos = m_HitMark.position;
            if (!m_ArmsUnit.Target.IsDecoy)
            {
                //移動中だったら着弾予測地点を算出して、弾の位置にする
                GirlsUnit t = m_ArmsUnit.Target.GUnit;
                Vector3 _pos = t.MapPos;

                // Leads a moving target. Travel time is distance over m_SpdPerFrm. For example,
                // distance 10 at 0.5 per frame gives 20; with a speed ratio of 0.1, the aim shifts
                // 2 units along the move direction, scaled randomly to 1–2.
                if (t.IsMove())
                {
                    Vector3 _v = t.m_MoveVec.normalized;
                    float _dist = Vector3.Distance(mTransform.position, _pos);
                    float _time = _dist / m_SpdPerFrm;

                    float _per = t.FlagShip.GetSpeed() / GameCalc.BattleSpeed;

                    hitmarkPos += _v * _per * _time * UnityEngine.Random.Range(0.5f, 1f);
                }
            }
        }

        //拡散
        const float DIFFUSION = 0.25f;
        // Each axis is offset by up to ±0.25, so the final aim point lands anywhere in a 0.5-sided
        // cube around the computed point.
        hitmarkPos.x += UnityEngine.Random.Range(-DIFFUSION, DIFFUSION);
        hitmarkPos.y += UnityEngine.Random.Range(-DIFFUSION, DIFFUSION);
        hitmarkPos.z += UnityEngine.Random.Range(-DIFFUSION, DIFFUSION);

        mTransform.LookAt(hitmarkPos);
    }

    protected override void BeforeHit()
    {
        bool isHoming = CheckHoming(m_MuzzlePosition);

        float targetSpeed = Homing(isHoming);

        //---------------------------------
        //弾の移動処理
        Move(isHoming, targetSpeed, 1);

        //---------------------------------
        //対象到達チェック
        for (int i = 0; i < TargetList.Count; i++)
        {
            IBulletTarget t = TargetList[i];
            foreach (var item in t.HitMarks)
            {
                //着弾基準位置に到着しているか
                float _dist = Vector3.Distance(mTransform.position, item.position);
                // A hit mark counts within 0.5 units. The return ends the frame, so a bullet calls
                // OnHit once at most.
                if (_dist < 0.5f)
                {
                    OnHit(t, mTransform.position);
                    PhaseFunc = AfterHit;
                    return;
                }
            }
        }

        float _dist_ = Vector3.Distance(mTransform.position, m_MuzzlePosition);

        //射程判定
        if (_dist_ >= 50f)
        {
            OnMiss();
            PhaseFunc = AfterMiss;
            return;
        }
    }

    protected override void AfterHit()
    {
        Stop();
    }

    protected override void AfterMiss()
    {
        Stop();
    }
}
