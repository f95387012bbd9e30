/*
 * Missile bullet that accelerates. It follows the same move, hit and 50-unit range flow as the
 * machine gun, but it scales movement by BattleActionData's m_MissileCurve, sampled at the time
 * since launch. On a hit or a miss it stops the smoke and hides its other children. Stop waits
 * until the smoke particles have died out.
 */
using UnityEngine;

/// <summary>
/// 加速型
/// </summary>
public class Bullet_Missile : Bullet
{
    /// <summary>ミサイルの加速度 </summary>
    protected float m_SpeedUpTime;

    /// <summary> どちらかが確定した値 </summary>
    protected Vector3 m_MuzzlePosition;

    private ParticleSystem m_ParticleSmoke;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        // Reset at each launch so the curve is read from its start. The time is added after Move,
        // so the first frame uses curve(0).
        m_SpeedUpTime = 0.0f;
        m_MuzzlePosition = m_Muzzle.position;

        // Init_ needs a child named smoke01 carrying a ParticleSystem.
        m_ParticleSmoke = mTransform.FindChild("smoke01").GetComponent<ParticleSystem>(); 
    }

    protected override void BeforeHit()
    {
        bool isHoming = CheckHoming(m_MuzzlePosition);

        float targetSpeed = Homing(isHoming);

        //---------------------------------
        //弾の移動処理
        Move(isHoming, targetSpeed, BattleActionData.Instance.m_MissileCurve.Evaluate(m_SpeedUpTime));

        //加速する
        m_SpeedUpTime += Time.deltaTime;

        //---------------------------------
        //対象到達チェック
        for (int i = 0; i < TargetList.Count; i++)
        {
            IBulletTarget t = TargetList[i];
            foreach (var item in t.HitMarks)
            {
                //着弾基準位置に到着しているか
                float _dist = Vector3.Distance(mTransform.position, item.position);
                if (_dist < 0.5f)
                {
                    OnHit(t, mTransform.position);

                    //到着したら煙をストップ
                    StopSmoke();

                    PhaseFunc = AfterHit;
                    return;
                }
            }
        }

        //射程判定
        float dist = Vector3.Distance(mTransform.position, m_MuzzlePosition);
        if (dist >= 50f)
        {
            OnMiss();

            StopSmoke();
            PhaseFunc = AfterMiss;
            return;
        }
    }

    /// <summary>
    /// 煙を止める
    /// </summary>
    protected virtual void StopSmoke()
    {
        // Emission stops, but live particles stay. Children other than the bullet and the smoke
        // object are deactivated, so only the fading trail remains.
        m_ParticleSmoke.Stop();

        //親がなくなってしまうので、子供も削除しておく
        Transform[] childs = Dalrenex.Utility.FindChildren(mTransform, a => a != mTransform && a != m_ParticleSmoke.transform);
        foreach (var item in childs)
        {
            item.gameObject.SetActive(false);
        }
    }

    protected override void AfterHit()
    {
        //煙まで考慮してStop
        if (!m_ParticleSmoke.IsAlive())
        {
            // Polled every frame while in AfterHit. The bullet stops only once no smoke particle
            // remains alive.
            Stop();
        }
    }

    protected override void AfterMiss()
    {
        //最大距離まで行ったら消滅
        if (!m_ParticleSmoke.IsAlive())
        {
            Stop();
        }
    }
}
