/*
 * Builds up a counter for one side on random timers and reports when that side is ready to act.
 * Each interval, picked at random from the AI data, adds a random amount to Hate. Ready is true
 * only on the frame the timer expires, once Hate is above 100 and the optional condition holds.
 */
using System;
using System.Linq;
using UnityEngine;

public class EnemyHate {
  public DataBattleAI mAI;
  public int Hate { get; private set; }
  public FORCE mForce { get; private set; }
  bool mHateFlag;
  float mHateTime;
  Func<bool> mCondition;
  public EnemyHate(FORCE force, Func<bool> condition, string battle_ai_id) {
    Hate = 0;
    mForce = force;
    mCondition = condition;
    mAI = OriginData.BattleAIs[battle_ai_id];
    RecalcHateDown();
    mHateTime = GameCalc.RealToVirtualTime(UnityEngine.Random.Range(mAI.HateIntervalMin, mAI.HateIntervalMax));
  }
  /// <summary>
  /// Re-reads the AI entry by ID and lowers the add amounts by the strongest gear value among
  /// living opposing units. Example: with HateAddMin 5 and gear 8, the result is max(-3, 1) = 1.
  /// Counter hate can fall to 0.
  /// </summary>
  public void RecalcHateDown() {
    int gearHateDown = 0;
    for (int i = 0; i < GameCalc.UnitEntry.Count; i++) {
      GirlsUnit unit = GameCalc.UnitEntry[i];
      if (unit.Force != mForce && !unit.IsDead) {
        gearHateDown = Mathf.Max(unit.Robot.mGGearSkills.HateDown(), gearHateDown);
      }
    }
    mAI = OriginData.BattleAIs[mAI.ID];
    mAI.HateAddMin = Mathf.Max(mAI.HateAddMin - gearHateDown,1);
    mAI.HateAddMax = Mathf.Max(mAI.HateAddMax - gearHateDown,1);
    mAI.HateAddCounter = Mathf.Max(mAI.HateAddCounter - gearHateDown, 0);
  }
  public void Reset() {
    Hate = 0;
  }
  public void AddCounterHate() {
    Hate += mAI.HateAddCounter;
  }
  public void Update() {
    mHateTime -= Time.deltaTime;
    mHateFlag = mHateTime <= 0.0f;
    if (mHateFlag) {
      Hate += UnityEngine.Random.Range(mAI.HateAddMin, mAI.HateAddMax);
      mHateTime = GameCalc.RealToVirtualTime(UnityEngine.Random.Range(mAI.HateIntervalMin, mAI.HateIntervalMax));
    }
  }
  /// <summary>
  /// mHateFlag is set only by Update on the frame the timer runs out, so Ready depends on Update
  /// having run.
  /// </summary>
  public bool Ready {
    get { return this.Hate > 100 && mHateFlag && (mCondition == null || mCondition()); }
  }

}
