/*
 * Decides which unit uses a special action and when. Check returns a unit, or null if none is due.
 * Use consumes the charge. Boss variants trigger on HP thresholds after a delay. VR variants
 * trigger from a gauge clamped to 0–200 and pick the flag unit or a living child. The ally variant
 * triggers from the gauge and reports every change through OnGauge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class EnemySpAI {
  protected FlagUnit mFlagUnit;
  public abstract GirlsUnit Check();
  public abstract void Use();
  public virtual int RemainCount { get { return 0; } }
  //シンクロ率セッタ
  public virtual float Gauge { get { return 0.0f; } set { } }
}

//ボス用
public class EnemySpAI_Boss : EnemySpAI {
  int mMaxCount = 2;
  float[] mSWHP = new float[2];
  float[] mSWTime = new float[2];
  public EnemySpAI_Boss(FlagUnit flag_unit, string battle_ai,int remain_count) {
    var ai = OriginData.BattleAIs[battle_ai];
    mRemainCount = remain_count;
    mFlagUnit = flag_unit;
    mSWHP[0] = ai.SWStartHP[0] * 0.01f;
    mSWHP[1] = ai.SWStartHP[1] * 0.01f;
    mSWTime[0] = GameCalc.RealToVirtualTime(ai.SWCount[0]);
    mSWTime[1] = GameCalc.RealToVirtualTime(ai.SWCount[1]);
  }
  public int mRemainCount { get; private set; }
  /// <summary>
  /// cnt = 2 - remaining picks the threshold, so the counts used are 1 or 2. With remaining 2 and
  /// SWStartHP[0] = 50, the delay starts counting down once HP falls below half. After that, the
  /// flag unit is returned every frame until Use lowers the count.
  /// </summary>
  public override GirlsUnit Check() {
    if (mRemainCount <= 0) { return null; }
    float hp = (float)mFlagUnit.Robot.HpNow / (float)mFlagUnit.Robot.HpMax;
    int cnt = mMaxCount - mRemainCount;
    if (hp < mSWHP[cnt]) {
      if (mSWTime[cnt] <= 0.0f) {
        return mFlagUnit;
      }
      mSWTime[cnt] -= Time.deltaTime;
    }
    return null;
  }
  public override void Use() {
    mRemainCount--;
  }

  public override int RemainCount { get { return mRemainCount; } }
}

public class EnemySpAI_VR : EnemySpAI {
  float mSpGauge = 0.0f;
  float mTime;
  FORCE mForce;
  public bool IsReady { get { return Gauge >= 100.0f; } }

  //対象ゲージ
  public override float Gauge {
    get { return mSpGauge; }
    set { mSpGauge = Mathf.Clamp(value, 0.0f, 200.0f); }
  }

  List<GirlsUnit> mChildUnit;
  public EnemySpAI_VR(FlagUnit flag_unit, float gauge) {
    mFlagUnit = flag_unit;
    mSpGauge = gauge;
    mForce = flag_unit.Force;
    mTime = GetNextTime();
    mChildUnit = GameCalc.UnitEntry.FindAll((a) => { return a.Force == mForce && a.IsFlag == false; });
  }
  /// <summary>
  /// Once the gauge reaches 100, a delay runs down first. After that, a living flag unit is chosen
  /// 70% of the time. Otherwise a random living child is picked, with dead children pruned for
  /// good, and the flag unit is the fallback if it is alive.
  /// </summary>
  public override GirlsUnit Check() {
    if (mSpGauge < 100.0f) { return null; }
    if (mTime > 0.0f) {
      mTime -= Time.deltaTime;
      return null;
    }
    if (!mFlagUnit.IsDead && UnityEngine.Random.Range(0, 100) < 70) {
      return mFlagUnit;
    }
    if (mChildUnit.Count > 0) {
      mChildUnit.RemoveAll(new Predicate<GirlsUnit>((a) => { return a.IsDead; }));
    }
    return mChildUnit.Count > 0 ? mChildUnit[UnityEngine.Random.Range(0, mChildUnit.Count)] : mFlagUnit.IsDead ? null : (GirlsUnit)mFlagUnit;
  }
  /// <summary>
  /// Use subtracts one charge, so a gauge of 180 drops to 80. That is still short of 100, so a
  /// second use cannot follow immediately.
  /// </summary>
  public override void Use() {
    Gauge -= 100.0f;
    mTime = GetNextTime();
  }
  /// <summary>
  /// Enemy delays are 1.000 to 4.999 seconds, because integer Range excludes 5000. Other forces
  /// have no delay.
  /// </summary>
  float GetNextTime() {
    return mForce == FORCE.ENEMY ? UnityEngine.Random.Range(1000,5000) * 0.001f : 0.0f;
  }
}

public class AllySpAI : EnemySpAI {
  float mSpGauge = 0.0f;
  public bool IsReady { get { return Gauge >= 100.0f; } }
  public Action<float> OnGauge;
  //対象ゲージ
  public override float Gauge {
    get { return mSpGauge; }
    set { 
      mSpGauge = Mathf.Clamp(value, 0.0f, 200.0f);
      if (OnGauge != null) {
        OnGauge(mSpGauge);
      }
    }
  }

  /// <summary>
  /// The field is set directly here, so OnGauge does not fire for the starting value.
  /// </summary>
  public AllySpAI(FlagUnit flag_unit, float gauge) {
    mFlagUnit = flag_unit;
    mSpGauge = gauge;
  }
  public override GirlsUnit Check() {
    if (mSpGauge < 100.0f) { return null; }
    return mFlagUnit.IsDead ? null : (GirlsUnit)mFlagUnit;
  }
  public override void Use() {
    Gauge -= 100.0f;
  }
}
