/*
 * Piercing bullet. It flies and detects hits or misses like the machine gun. After either one it
 * keeps moving along its forward and shrinks over one second of Time.deltaTime, then calls Stop
 * when the scale reaches zero.
 */
using UnityEngine;

public class Bullet_Pierces : Bullet
{
    /// <summary>どちらかが確定した値 </summary>
    private Vector3 m_MuzzlePosition;

    private float m_ShrinkTime = 1;

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
        // Reset at each launch, so the shrink always lasts one second from the hit or miss.
        m_ShrinkTime = 1.0f;
        m_MuzzlePosition = m_Muzzle.position;
    }

    protected override void BeforeHit()
    {
        bool isHoming = CheckHoming(m_MuzzlePosition);

        float targetSpeed = Homing(isHoming);

        //---------------------------------
        //弾の移動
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
                if (_dist < 0.5f)
                {
                    OnHit(t, mTransform.position);

                    PhaseFunc = AfterHit;
                    return;
                }
            }
        }

        //射程判定
        float _dist_ = Vector3.Distance(mTransform.position, m_MuzzlePosition);
        if (_dist_ >= 50f)
        {
            OnMiss();

            PhaseFunc = AfterMiss;
            return;
        }
    }

    protected override void AfterHit()
    {
        //Zで当たった方向に進む
        float fmove = m_SpdPerFrm * GameCalc.BattleSpeed;
        // Keeps going straight at m_SpdPerFrm times BattleSpeed per call, ignoring the target, so
        // the shot appears to pass through.
        mTransform.position += mTransform.forward * fmove;

        //小さくする
        m_ShrinkTime -= Time.deltaTime;
        // Clamped at zero. For example, with 0.02 left and a 0.033 step, the value goes to -0.013,
        // the scale is 0, and Stop follows.
        float size = Mathf.Max(m_ShrinkTime, 0.0f);
        mTransform.localScale = Vector3.one * size;

        if (m_ShrinkTime <= 0.0f)
        {
            Stop();
        }
    }

    protected override void AfterMiss()
    {
        // A miss shows the same pass-through-and-shrink behaviour as a hit.
        AfterHit();
    }
}
