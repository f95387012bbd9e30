/*
 * Chaff shot that breaks the lock of homing bullets. Its first BeforeHit call looks at the bullets
 * in the chaff unit's list. It zeroes the homing of every bullet still tracking and turns that
 * bullet 90 degrees to a random side. If at least one bullet was affected, a hit effect plays at
 * the muzzle. Both outcomes then wait in the same way until the lifetime runs out or the particles
 * stop.
 */
using System;
using UnityEngine;


// チャフ
public class Bullet_Chaff : Bullet
{
    // 寿命
    private float mLifeTime;

    private ArmsUnit_Chaff mChaff;
    private ParticleSystem[] mParticle;


    // 武器初期化
    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        mChaff = (ArmsUnit_Chaff)m_ArmsUnit;

        // Upper bound of 3 seconds on the after phase, even if the particles never stop.
        mLifeTime = 3f;

        // 軌跡にはTrailを使わずParticleSystemを使う
        mParticle = GetComponentsInChildren<ParticleSystem>();
    }

    // 相手にあたる前の処理
    protected override void BeforeHit()
    {
        //--------------------------------
        // 落とした相手のホーミングを解除
        //--------------------------------
        bool bHit = false;

        // BeforeHit changes PhaseFunc on its first call whatever the outcome, so this check runs
        // only once per shot.
        foreach (Bullet bullet in mChaff.mBullets)
        {
            if (bullet != null && bullet.m_HomingPerFrm > 0f)
            {
                // ホーミングを解除
                bullet.m_HomingPerFrm = 0f;

                // 急なカーブにしておく
                int dir = UnityEngine.Random.Range(0, 2) == 0 ? -90 : 90;
                Quaternion q = Quaternion.AngleAxis((float)dir, bullet.mTransform.up);
                bullet.mTransform.forward = q * bullet.mTransform.forward;

                bHit = true;
            }
        }

        // ひとつでもホーミングを解除していればヒット
        if (bHit)
        {
            // The override below ignores the position and only plays the effect at the muzzle, so
            // passing null and zero deals no damage.
            OnHit(null, Vector3.zero);
            PhaseFunc = AfterHit;
        }
        // それ以外はミス
        else
        {
            OnMiss();
            PhaseFunc = AfterMiss;
        }
    }
    protected override void OnHit(IBulletTarget _target, Vector3 _hitpos)
    {
        HitEffect(_hitpos);
    }
    protected override void HitEffect(Vector3 hitpos)
    {
        GameObject _hit = ResourceManager.CreateArmsEffect(m_ArmsUnit.HitEffect);
        _hit.transform.SetParent(m_Muzzle);
        _hit.transform.localPosition = Vector3.zero;
        _hit.transform.localEulerAngles = Vector3.zero;
        _hit.transform.localScale = Vector3.one;
        _hit.AddComponent<EffectAutoDeleteEx>();
    }
    
    protected override void AfterHit()
    {
        mLifeTime -= Time.deltaTime;

        if (mLifeTime <= 0f)
        {
            Stop();
        }
        else if (mParticle.Length > 0)
        {
            // パーティクルが停止したら破棄
            if (!Array.Exists(mParticle, (obj) => obj.isPlaying))
            {
                Stop();
            }
        }
    }
    protected override void AfterMiss()
    {
        AfterHit();
    }
}
