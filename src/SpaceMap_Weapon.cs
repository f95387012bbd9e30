/*
 * Drives one sub-arms attack as a per-frame state machine: RunFunc points at the current step, and
 * Run calls it, returning false once the attack is over. Init decides shield, anti-snipe or
 * evasion up front, then waits out the crossfade, plays the attack motion and waits for the
 * controller's onShoot event, which calls OnShoot to spawn bullets. Shots still left go through a
 * reload wait and another event wait; after the last shot the attack either ends at once or waits
 * until every bullet object is inactive. OnDestroy clears the hook, RunFunc and bullet list and is
 * the common exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpaceMap_Weapon : MonoBehaviour
{
    /// <summary>
    /// Counted in calls to UpdateWaitOnShoot, not seconds; at 60 calls per second that is 1.5 s.
    /// </summary>
    private const int ERROR_TIME = 90;

    public ArmsUnit m_ArmsUnit { get; private set; }
    public SpaceMap_Unit m_User { get; private set; }
    private float m_CrossFadeTime = 0.5f;
    protected float m_ReloadTime;
    public Transform m_HitMark { get; private set; }
    public bool m_bAntiSnipe { get; private set; }
    private bool m_bShield;
    private bool m_bRechargeReset;
    private int m_ErrorTime;
    private int m_ErrorCnt;
    public int m_ShotCount { get; private set; }
    private string m_MotionName;
    /// <summary>
    /// The current step; null means the attack is finished.
    /// </summary>
    private System.Action RunFunc;

    private List<Bullet> m_Bullet = new List<Bullet>();

    /// <summary>
    /// Called directly to end an attack without destroying the component, and also runs as Unity's
    /// destroy message.
    /// </summary>
    public void OnDestroy()
    {
        if (m_User != null && m_User.m_ModelCtrl != null)
            m_User.m_ModelCtrl.onShoot = null;
        RunFunc = null;
        if(m_Bullet != null)
            m_Bullet.Clear();
    }

    public void Init(ArmsUnit armsUnit)
    {
        m_ArmsUnit = armsUnit;
        m_User = m_ArmsUnit.User.m_SpUnit;
        // Aims at one random hit mark of the target; the integer Random.Range excludes the upper
        // bound.
        m_HitMark = m_ArmsUnit.Target.HitMarks[UnityEngine.Random.Range(0, m_ArmsUnit.Target.HitMarks.Length)];
        m_bAntiSnipe = false;
        m_bShield = false;
        m_bRechargeReset = false;
        m_ErrorTime = 0;
        m_ErrorCnt = 0;
        m_CrossFadeTime = 0.5f;
        m_MotionName = string.Empty;
        Init_();
        if (m_User.GUnit.IsDefArms)
        {
            // Defense arms fire a single shot at once, with no motion wait and no hit decision.
            m_ShotCount = 1;
            OnShoot();
        }
        else
        {
            m_ShotCount = m_ArmsUnit.Arms.Bullets;
            // Hit decision for avoidable attacks, in priority order: a target shield blocks first,
            // then anti-snipe when both sides qualify, otherwise a failed hit roll makes the
            // target evade. The else branches belong to the shield check.
            if (m_ArmsUnit.Arms.EffectActionData.ActionType == ACTION_TYPE.ATTACK)
                if (m_ArmsUnit.Arms.EffectActionData.CanAvoid)
                    if (m_ArmsUnit.Target.GUnit.CheckShield())
                        m_bShield = true;
                    else if (m_User.GUnit.IsSubSnipe && m_ArmsUnit.Target.GUnit.IsAntiSnipe && m_ArmsUnit.Target.GUnit.SubArms.mArmsSkills.CheckAntiSnipe())
                    {
                        m_bAntiSnipe = true;
                        m_ArmsUnit.Target.GUnit.AntiSnipeSet();
                    }
                    else if (!GameCalc.HitCheck(m_ArmsUnit.Arms))
                        m_ArmsUnit.Target.GUnit.AvoidSet();
            RunFunc = UpdateWaitCrossFade;
        }
    }

    protected virtual void Init_()
    {
        // The ArmsSet effect plays at each attachment point only when the model was not already in
        // slot 1.
        var bResetMotion = m_User.m_ModelCtrl.ArmsNo != 1;
        m_User.m_ModelCtrl.ArmsNo = 1;
        if (bResetMotion)
            for (var i = 0; i < m_User.m_ModelAttach.Length; i++)
            {
                var effect = ResourceManager.Create("Model/Effect/ArmsSet");
                Dalrenex.Utility.SetLayerAll(effect, SpaceMap.GetGameObject().layer);
                effect.transform.SetParent(SpaceMap.GetGameObject().transform);
                effect.transform.position = m_User.m_ModelAttach[i].transform.position;
                effect.AddComponent<EffectAutoDeleteEx>();
            }
        m_User.m_ModelCtrl.Play(MotionId.ACTION1);
        // The motion name is the sub-arms attack motion plus the controller's end suffix.
        m_MotionName = m_User.GUnit.SubArms.AttackMotion + m_User.m_ModelCtrl.GetMotionEndChar();
    }

    public bool Run()
    {
        if (RunFunc != null)
        {
            RunFunc();
            return true;
        }
        else
            return false;
    }

    protected virtual void UpdateWaitCrossFade()
    {
        // Counts down 0.5 s, then hooks onShoot and restarts the motion from its first frame.
        if ((m_CrossFadeTime -= Time.deltaTime) <= 0f)
        {
            m_User.m_ModelCtrl.onShoot = OnShoot;
            m_User.m_Animator.Play(m_MotionName, 0, 0);
            RunFunc = UpdateWaitOnShoot;
        }
    }
    protected virtual void UpdateWaitOnShoot()
    {
        // If no shoot event arrives in time the motion is replayed once, and a second timeout ends
        // the attack through OnDestroy.
        if (m_ErrorTime++ >= ERROR_TIME)
        {
            m_ErrorCnt++;
            if (m_ErrorCnt == 1)
            {
                Debug.LogWarning(m_User.name + " 弾発射イベントが発生しない為、リトライします。");
                m_User.m_ModelCtrl.onShoot = OnShoot;
                m_User.m_Animator.Play(m_MotionName, 0, 0);
                m_ErrorTime = 0;
            }
            else
            {
                Debug.LogWarning(m_User.name + "  弾発射イベント待ち失敗");
                OnDestroy();
            }
        }
    }

    protected void OnShoot()
    {
        // The recharge reset happens once per attack, on the first shot.
        if (!m_bRechargeReset)
        {
            m_bRechargeReset = true;
            m_User.GUnit.ResetSubArmsRecharge();
        }

        GameObject obj;
        Bullet bullet;
        DataArmsEffectAction data;
        // Each pass fires one bullet. With SyncShot, the remaining bullets all fire in the same
        // event, so Bullets 3 gives three at once; otherwise one fires per event with a reload in
        // between.
        do
        {
            m_ShotCount--;
            obj = ResourceManager.CreateArmsEffectHead(m_ArmsUnit.HeadEffect, m_ArmsUnit.Arms.EffectAction);
            bullet = obj.GetComponent<Bullet>();
            if (bullet == null)
                bullet = (Bullet)obj.AddComponent(m_ArmsUnit.BulletType);
            m_Bullet.Add(bullet);
            bullet.Init(this);
            // Each bullet is tied to the target's shield while the target lives.
            if (m_bShield && !m_ArmsUnit.Target.IsDead)
                m_ArmsUnit.Target.GUnit.ShieldSet(m_User.GUnit, bullet);
            if (m_ArmsUnit.ShotSE != "NONE")
                AudioPlayer.Play("Audio/SeBattle/" + m_ArmsUnit.ShotSE, 128, 0.8f, false);

            if (m_ShotCount <= 0)
                break;
            data = m_ArmsUnit.Arms.EffectActionData;
        } while (data.SyncShot);

        if (m_ShotCount > 0)
        {
            RunFunc = UpdateWaitReload;
            // The reload length comes from the effect action data.
            m_ReloadTime = m_ArmsUnit.Arms.EffectActionData.Reload;
            return;
        }
        else
        {
            if (m_User.m_ModelCtrl != null)
                m_User.m_ModelCtrl.onShoot = null;

            // ImmediateMove ends the attack without waiting for bullets.
            if (m_ArmsUnit.Arms.EffectActionData.ImmediateMove)
                OnDestroy();
            else
                RunFunc = UpdateWaitEnd;
        }
    }

    protected virtual void UpdateWaitReload()
    {
        if ((m_ReloadTime -= Time.deltaTime) <= 0f)
        {
            m_User.m_ModelCtrl.onShoot = OnShoot;
            m_User.m_Animator.Play(m_MotionName, 0, 0);
            RunFunc = UpdateWaitOnShoot;
            // The timeout counters restart for each new shot cycle.
            m_ErrorTime = m_ErrorCnt = 0;
        }
    }

    private void UpdateWaitEnd()
    {
        // Bullets whose objects went inactive are dropped, and the attack ends once none remain.
        m_Bullet.RemoveAll(a => !a.mGameObject.activeSelf);
        if (m_Bullet.Count == 0)
            OnDestroy();
    }
}
