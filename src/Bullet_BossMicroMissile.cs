/*
 * Micro missile fired by the boss robot. It flies inside a fan spread across the volley, with a
 * random roll. When it hits or misses, the missile body, thruster and animator are hidden while
 * the smoke trail finishes. After the trail's own duration has passed, they are turned back on and
 * the object is released.
 */
using UnityEngine;

/// <summary>
/// ボスロボ―マイクロミサイル
/// </summary>
public class Bullet_BossMicroMissile : Bullet_Missile
{
    private float m_TrailTime;
    private Animator m_Animator;
    private MeshRenderer m_MissileMesh;
    private MeshRenderer m_ThrusterMesh;
    private TrailRenderer m_SmokeTrail;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        m_SpeedUpTime = 0f;
        m_MuzzlePosition = m_Muzzle.position;

        // Spreads the shots across the volley, from -45 degrees upward. With 6 bullets, shot 0
        // flies at -45, shot 3 at 0 and shot 5 at 30 degrees around the muzzle's up axis.
        float vec = 90f / m_ArmsUnit.Arms.Bullets * _weapon.m_ShotCount - 45f;

        mTransform.forward = Quaternion.AngleAxis(vec, m_Muzzle.up) * m_Muzzle.forward;

        Vector3 angle = mTransform.localEulerAngles;
        angle.z = Random.Range(0, 360);
        mTransform.localEulerAngles = angle;

        Transform _trans             = Dalrenex.Utility.FindChild(mTransform, (item) => item.name == "BossMissile02");
        Transform _thrusterTrans     = Dalrenex.Utility.FindChild(mTransform, (item) => item.name == "Thruster");
        Transform _trailTrans        = Dalrenex.Utility.FindChild(mTransform, (item) => item.name == "smoke01");

        m_Animator                    = _trans.GetComponent<Animator>() as Animator;
        m_MissileMesh                 = _trans.GetComponent<MeshRenderer>() as MeshRenderer;
        m_ThrusterMesh                = _thrusterTrans.GetComponent<MeshRenderer>() as MeshRenderer;
        m_SmokeTrail                  = _trailTrans.GetComponent<TrailRenderer>() as TrailRenderer;

        // The trail's lifetime becomes the wait after a hit or miss, so its last segment can fade
        // before release.
        m_TrailTime                   = m_SmokeTrail.time;
    }

    /// <summary>
    /// Only the missile parts are hidden. The smoke trail renderer stays enabled so its tail keeps
    /// showing.
    /// </summary>
    protected override void StopSmoke()
    {
        m_Animator.enabled = false;
        m_MissileMesh.enabled = false;
        m_ThrusterMesh.enabled = false;
    }

    protected override void AfterHit()
    {
        // The renderers are turned back on just before Stop, so the object is visible again the
        // next time it is used.
        if ((m_TrailTime -= Time.deltaTime) <= 0)
        {
            m_Animator.enabled = true;
            m_MissileMesh.enabled = true;
            m_ThrusterMesh.enabled = true;

            Stop();
        }
    }

    protected override void AfterMiss()
    {
        if ((m_TrailTime -= Time.deltaTime) <= 0)
        {
            m_Animator.enabled = true;
            m_MissileMesh.enabled = true;
            m_ThrusterMesh.enabled = true;

            Stop();
        }
    }
}
