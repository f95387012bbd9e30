/*
 * Homing laser that steers toward its target only during its first 1.5 seconds of flight. It hits
 * when it comes within 0.5 of any hit mark, and misses once it is 70 from where it was fired. Both
 * outcomes hide the laser mesh, wait out the trail's lifetime and then re-enable the mesh and
 * release the object.
 */
using UnityEngine;
public class Bullet_HomingLaser : Bullet
{
    private float m_TraiTime;
    private Vector3 m_MuzzlePosition;

    private MeshRenderer m_LaserMesh;
    private TrailRenderer m_Trail;

    // マズルからターゲットまで曲がるまでの時間
    protected float m_LaserBendTime;

    /// <summary>
    /// A field, so after the steering window closes Move keeps getting the last angle turned.
    /// </summary>
    private float MoveVec = 0;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        m_LaserBendTime = 0f;

        Transform _trans = Dalrenex.Utility.FindChild(mTransform, (item) => item.name == "smoke01");

        m_LaserMesh = _trans.GetComponent<MeshRenderer>() as MeshRenderer;
        m_Trail     = _trans.GetComponent<TrailRenderer>() as TrailRenderer;

        // Taken once, so both the homing check and the 70 miss range are measured from the launch
        // point, not from the muzzle as it moves.
        m_MuzzlePosition = m_Muzzle.position;
        m_TraiTime = m_Trail.time;
    }


    /// <summary>
    /// 当たる前の処理
    /// </summary>
    protected override void BeforeHit()
    {
        // ホーミング可能かチェック
        bool bHoming = CheckHoming(m_MuzzlePosition);


        // ホーミング
        if (m_LaserBendTime < 1.5f)
        {
            MoveVec = Homing(bHoming);
        }


        // 移動
        Move(bHoming, MoveVec);


        // 相手にあたったか
        for (int i_i = 0; i_i < TargetList.Count; ++i_i)
        {
            IBulletTarget _target = TargetList[i_i];
            foreach (Transform _mark in _target.HitMarks)
            {
                float _dis = Vector3.Distance(mTransform.position, _mark.position);
                // On a hit, the scan stops at the first target and mark in range.
                if (_dis < 0.5f)
                {
                    OnHit(_target, mTransform.position);
                    StopTrail();
                    PhaseFunc = AfterHit;
                    return;
                }
            }
        }


        // ミサイルと違いAfterMissへの分岐はせず、70を超えたらAfterHitへ。

        // ミスったか
        float _dis2 = Vector3.Distance(mTransform.position, m_MuzzlePosition);
        if (_dis2 >= 70f)
        {
            OnMiss();
            StopTrail();
            PhaseFunc = AfterHit;
            return;
        }

        // The steering timer advances only on ticks that end in neither a hit nor a miss.
        m_LaserBendTime += Time.deltaTime;
    }

    private void StopTrail()
    {
        m_LaserMesh.enabled = false;
    }
    /// <summary>
    /// Used for both hit and miss, since BeforeHit sends both here.
    /// </summary>
    protected override void AfterHit()
    {
        if ((m_TraiTime -= Time.deltaTime) <= 0)
        {
            m_LaserMesh.enabled = true;
            Stop();
        }
    }
    protected override void AfterMiss()
    {
        if ((m_TraiTime -= Time.deltaTime) <= 0)
        {
            m_LaserMesh.enabled = true;
            Stop();
        }
    }
}
