/*
 * Spread-shot bullet. Its hit radius grows with distance from the muzzle: tan(diffusion angle)
 * times distance. Each target can be hit once per shot, and the bullet keeps flying after hits. It
 * stops at 50 units without calling OnMiss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拡散型バレット
/// </summary>
public class Bullet_ShotGun : Bullet
{
    //=======================================================================================
    //=======================================================================================
    private const float MAX_LIFE_TIME       = 3f;

    /// <summary> 着弾立方体の一辺の長さの半分 </summary>
    public float m_HitRange;

    //--------------------------------------
    private float m_Tan;

    /// <summary> どちらかが確定した値 </summary>
    private Vector3 m_MuzzlePosition;

    private List<IBulletTarget> m_HitTargets = new List<IBulletTarget>();

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        // 0.017453292 is π/180, converting the diffusion in degrees to radians. For example, 10°
        // gives tan ≈ 0.176, so at 20 units the hit range is about 3.5.
        m_HitRange = 0f;

        //拡散角のタンジェントを求めておく
        m_Tan = Mathf.Tan(m_ArmsUnit.Arms.mArmsSkills.Diffusion() * 0.017453292f);
        m_MuzzlePosition = m_Muzzle.position;

        // Cleared at each launch, so targets hit by an earlier shot can be hit again.
        m_HitTargets.Clear();
    }

    protected override void BeforeHit()
    {
        bool isHoming = CheckHoming(m_MuzzlePosition);

        float targetSpeed = Homing(isHoming);

        //---------------------------------
        //弾の移動
        Move(isHoming, targetSpeed, 1);
        float _dist = Vector3.Distance(m_MuzzlePosition, mTransform.position);

        //---------------------------------
        //命中範囲の設定
        m_HitRange = m_Tan * _dist;
        
        //敵に当たったかどうかチェック
        for (int i = 0; i < TargetList.Count; i++)
        {
            IBulletTarget t = TargetList[i];

            //すでに当たってたら処理しない
            if (m_HitTargets.Contains(t))
            {
                continue;
            }

            foreach (var item in t.HitMarks)
            {
                //着弾基準位置に到着しているか
                float _dist_ = Vector3.Distance(mTransform.position, item.position);
                // Close to the muzzle the range is near zero, so early frames rarely hit.
                if (_dist_ < m_HitRange)
                {
                    // Reports the hit at the mark's position. The break stops after the first mark
                    // of this target, but later targets are still checked.
                    OnHit(t, item.position);
                    m_HitTargets.Add(t);
                    break;
                }
            }
        }

        //射程判定
        if (_dist >= 50f)
        {
            Stop();
        }
    }
}
