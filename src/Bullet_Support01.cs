/*
 * Support effect with no travelling bullet. The first BeforeHit plays an effect at the muzzle and
 * applies OnSupport01 to each unit in the user's Fellow list. It then switches to AfterHit, which
 * stops it on the next call.
 */
using UnityEngine;

public class Bullet_Support01 : Bullet
{
    //=======================================================================================
    protected override void Init_(SpaceMap_Weapon _weapon)
    {
    }

    protected override void BeforeHit()
    {
        //ターゲットも弾もいないので一斉に効果
        HitEffect(Vector3.zero);
        for (int i = 0; i < m_User.GUnit.Fellow.Count; i++)
        {
            IBulletTarget t = m_User.GUnit.Fellow[i];
            OnHit(t, Vector3.zero);
        }

        PhaseFunc = AfterHit;
    }

    protected override void OnHit(IBulletTarget _target, Vector3 _hitpos)
    {
        // The hit position is ignored; only the target gets the support skill.
        m_ArmsUnit.Arms.mArmsSkills.OnSupport01(_target);
    }
    protected override void HitEffect(Vector3 hitpos)
    {   //自身を中心にエフェクト発動
        // Parented to the muzzle with a zero local pose, so the effect follows the firer. The
        // hitpos argument is ignored.
        GameObject effect01 = ResourceManager.CreateArmsEffect(m_ArmsUnit.HitEffect);
        effect01.transform.SetParent(m_Muzzle);
        effect01.transform.localPosition = Vector3.zero;
        effect01.transform.localEulerAngles = Vector3.zero;
        effect01.transform.localScale = Vector3.one;

        effect01.AddComponent<EffectAutoDeleteEx>();
    }

    protected override void AfterHit()
    {
        //一斉に攻撃だからそのまま削除
        Stop();
    }
}
