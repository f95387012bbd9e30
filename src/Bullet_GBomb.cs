/*
 * Guided bomb that flies in a straight line toward the target position fixed at launch. If there
 * is no target, it flies the weapon's maximum range straight ahead. Its step each frame is shaped
 * by a curve over the share of the distance already flown. On landing it triggers OnHit with no
 * direct target, so only splash damage applies, and it is released on the next tick.
 */
using UnityEngine;

// 誘導爆弾
public class Bullet_GBomb : Bullet
{
    private float m_MaxDist;
    private Vector3 m_StPos;
    private Vector3 m_EdPos;

    private Vector3 m_Forward;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        m_StPos = mTransform.position;
        // The end point is read once, so the bomb does not follow a target that moves.
        m_EdPos = m_HitMark != null ? m_HitMark.position : m_StPos + mTransform.forward * GameCalc.RealToVirtual(m_ArmsUnit.Arms.RangeMax);
        m_Forward = mTransform.forward;

        m_MaxDist = Vector3.Distance(m_StPos, m_EdPos);
    }

    /// <summary>
    /// 当たる前の処理
    /// </summary>
    protected override void BeforeHit()
    {
        // 飛行距離から移動量を求める
        float _dist = Vector3.Distance(m_StPos, mTransform.position);
        // Share of the path flown: 10 units flown out of 40 gives 0.25, and the curve at 0.25
        // scales the base speed.
        float _scale = _dist / m_MaxDist;
        float _move_curve = BattleActionData.Instance.m_GBombCurve.Evaluate(_scale);
        float _move_amt = m_SpdPerFrm * _move_curve * GameCalc.BattleSpeed;
        // 着地判断
        _dist = Vector3.Distance(mTransform.position, m_EdPos);
        // Within one step of the end, the bomb snaps onto it and counts as landed.
        if (_dist <= _move_amt)
        {
            mTransform.position = m_EdPos;
            _scale = 1f;
        }
        else
        {
            mTransform.position += m_Forward * _move_amt;
        }

        // Also lands once the distance flown reaches m_MaxDist, even if the heading kept at launch
        // does not lead exactly to the end point.
        if (_scale >= 1f)
        {
            OnHit(null, Vector3.zero);
            PhaseFunc = AfterHit;
        }
    }

    protected override void AfterHit()
    {
        Stop();
    }
}
