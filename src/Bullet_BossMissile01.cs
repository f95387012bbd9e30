/*
 * Boss robot missile that leaves the muzzle in a fan, flies straight for a while and then makes
 * one sharp turn toward its target. Otherwise it relies on the base missile behaviour.
 */
using UnityEngine;

// ボスロボ―弾Missile01
public class Bullet_BossMissile01 : Bullet_Missile
{
    // マズルからターゲットまで曲がるまでの時間
    protected float m_MissileBendTime;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        base.Init_(_weapon);
        m_MissileBendTime = 0f;

        // Same fan as the micro missile: with 4 bullets, shot 0 starts at -45 degrees and shot 2
        // at 0.
        float vec = 90f / m_ArmsUnit.Arms.Bullets * _weapon.m_ShotCount - 45f;

        mTransform.forward = Quaternion.AngleAxis(vec, m_Muzzle.up) * m_Muzzle.forward;
    }

    /// <summary>
    /// 当たる前の処理
    /// </summary>
    protected override void BeforeHit()
    {
        // The single turn happens on the first tick after 2.5 seconds, by up to 70 times
        // BattleSpeed degrees. Setting the timer to 100 keeps this branch from ever running again.
        if (m_MissileBendTime > 2.5f && m_MissileBendTime < 100)
        {
            float angle = 0f;
            Vector3 target_direction = m_HitMark.position - mTransform.position;

            angle = Vector3.Angle(mTransform.forward, target_direction);

            angle = Mathf.Min(angle, 70f * GameCalc.BattleSpeed);

            Vector3 cross = Vector3.Cross(mTransform.forward, target_direction);
            mTransform.forward = Quaternion.AngleAxis(angle, cross) * mTransform.forward;

            m_MissileBendTime = 100;
        }

        m_MissileBendTime += Time.deltaTime;

        base.BeforeHit();
    }
}
