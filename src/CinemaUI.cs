/*
 * Drives the health-bar overlay for battle cutscenes. It has one main animation player loaded
 * asynchronously, an arms window, one large window per side built from each team's first unit, and
 * up to six small windows per side for active units. Play, PlaySp and PlayDead choose windows for
 * the units involved, start their animations and bind them into named layers of the main player.
 * Stop replaces those layers with empty ones. The expected order is Load, then Init, then a play
 * call, with Main and Disp each frame, then Stop, and Delete at teardown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using BattleCommonUI;
public class CinemaUI {
  AePlayer mAe = null;
  CinemaArmsWindow mArmWindow;
  BattleHpWin_Girls[] mAllyWin;
  BattleHpWin_Enemy[] mEnemyWin;
  BattleHpWinBig_Girls mAllyBig;
  BattleHpWinBig_Enemy mEnemyBig;
  TeamData mAlly;
  TeamData mEnemy;

  public CinemaUI(TeamData ally, TeamData enemy) {
    mAlly = ally;
    mEnemy = enemy;
    mArmWindow = new CinemaArmsWindow();
  }

  /// <summary>
  /// Stays false until the asynchronous load callback has assigned the main player.
  /// </summary>
  public bool TapSkipArea {
    get { return mAe != null ? mAe["SkipArea"].Tap : false; }
  }

  /// <summary>
  /// The large windows are always built from Unit[0] of each team. The loop reads Unit[0] to
  /// Unit[5] of both teams. Slots for inactive units stay null, and Init, Main and Delete skip
  /// them.
  /// </summary>
  public void Load() {
    Loader.AePlayer.CreateAsync("Ae/Battle/CinemaHp", "Atlas/BattleMain", (ap) => {
      mAe = ap;
    });
    mArmWindow.Load();
    mAllyBig = new BattleHpWinBig_Girls(mAlly.Unit[0]);
    mAllyBig.Load();
    mEnemyBig = new BattleHpWinBig_Enemy(mEnemy.Unit[0]);
    mEnemyBig.Load();

    mAllyWin = new BattleHpWin_Girls[6];
    mEnemyWin = new BattleHpWin_Enemy[6];
    for (int i = 0; i < mAllyWin.Length; i++) {
      if (mAlly.Unit[i].IsActive(false)) {
        mAllyWin[i] = new BattleHpWin_Girls(mAlly.Unit[i]);
        mAllyWin[i].Load();
      }
      if (mEnemy.Unit[i].IsActive(false)) {
        mEnemyWin[i] = new BattleHpWin_Enemy(mEnemy.Unit[i]);
        mEnemyWin[i].Load();
      }
    }
  }

  /// <summary>
  /// Only ally small windows are searched, and they are matched by Girl rather than by unit. Every
  /// window that showed the girl of before_tUnit is rebound to tUnit.
  /// </summary>
  public void LoadReserve(TeamUnit tUnit, TeamUnit before_tUnit) {
    foreach(var win in mAllyWin) {
      if (win != null && win.Girl == before_tUnit.Girl) { win.SetUnit(tUnit);}
    }
  }

  /// <summary>
  /// Each member is null-checked and then nulled, so a repeated call does nothing more.
  /// </summary>
  public void Delete() {
    if (mAe != null) {
      mAe.Delete();
      mAe = null;
    }
    if (mAllyWin != null) {
      for (int i = 0; i < mAllyWin.Length; i++) {
        if (mAllyWin[i] != null) {
          mAllyWin[i].Delete();
          mAllyWin[i] = null;
        }
      }
      mAllyWin = null;
    }
    if (mEnemyWin != null) {
      for (int i = 0; i < mEnemyWin.Length; i++) {
        if (mEnemyWin[i] != null) {
          mEnemyWin[i].Delete();
          mEnemyWin[i] = null;
        }
      }
      mEnemyWin = null;
    }
    if (mArmWindow != null) {
      mArmWindow.Delete();
      mArmWindow = null;
    }
    if (mAllyBig != null) {
      mAllyBig.Delete();
      mAllyBig = null;
    }
    if (mEnemyBig != null) {
      mEnemyBig.Delete();
      mEnemyBig = null;
    }
  }
  /// <summary>
  /// The large windows are used without a null check, so Load must already have run.
  /// </summary>
  public void Init() {
    mAllyBig.Init();
    mEnemyBig.Init();
    for (int i = 0; i < mAllyWin.Length; i++) {
      if (mAllyWin[i] != null) { mAllyWin[i].Init(); }
      if (mEnemyWin[i] != null) { mEnemyWin[i].Init(); }
    }
    mArmWindow.Init();
  }
  /// <summary>
  /// reqs[0] decides the layout. If an ally acts, the ally large window shows the acting unit with
  /// HP hidden, the enemy large window shows the target with HP shown, and part 04_a is visible.
  /// The enemy case mirrors this: the target's HP is shown, the acting unit's HP is hidden, and
  /// part 04_b is visible. An empty request array returns before anything starts.
  /// </summary>
  public void Play(CinemaRequest[] reqs, CinemaOrder order) {
    if (reqs.Length <= 0) { return; }
    mAe.Play();
    mArmWindow.Play(reqs);
    if (reqs[0].Force == FORCE.ALLY) {
      mEnemyBig.SetVisibleHP(true);
      mAllyBig.SetUnit(reqs[0].Mine.GUnit, false);
      mEnemyBig.SetUnit(reqs[0].Target.GUnit, true);
      mAllyBig.Ae.Play();
      mEnemyBig.Ae.Play();
      mAllyBig.SetVisibleHP(false);
      mAe["BigPpos"] = new AeLayerAe(mAllyBig.Ae);
      mAe["BigEpos"] = new AeLayerAe(mEnemyBig.Ae);
      mAe["CinemaParts04_a"].Visible = true;
      mAe["CinemaParts04_b"].Visible = false;
      // Extra hit units are the multi-hit list minus decoys and minus order[0]'s defender, who
      // already fills the large window. They bind to Epos1, Epos2 and so on. For example, three
      // non-decoy hits that include the main defender fill Epos1 and Epos2.
      List<IBulletTarget> obj = order.MultiHitUnit.FindAll((a) => { return a.IsDecoy == false && a != order[0].DefMapUnit; });
      for(int i = 0; i < obj.Count; i++) {
        BaseCinemaWindow win = GetWindow(obj[i].GUnit);
        win.Ae.Play();
        mAe["Epos" + (i + 1)] = new AeLayerAe(win.Ae);
      }
    }
    else {
      mAllyBig.SetVisibleHP(true);
      mAllyBig.SetUnit(reqs[0].Target.GUnit, true);
      mEnemyBig.SetUnit(reqs[0].Mine.GUnit, false);
      mAllyBig.Ae.Play();
      mEnemyBig.Ae.Play();
      mEnemyBig.SetVisibleHP(false);
      mAe["BigPpos"] = new AeLayerAe(mAllyBig.Ae);
      mAe["BigEpos"] = new AeLayerAe(mEnemyBig.Ae);
      mAe["CinemaParts04_a"].Visible = false;
      mAe["CinemaParts04_b"].Visible = true;
      List<IBulletTarget> obj = order.MultiHitUnit.FindAll((a) => { return a.IsDecoy == false && a != order[0].DefMapUnit; });
      for(int i = 0; i < obj.Count; i++) {
        BaseCinemaWindow win = GetWindow(obj[i].GUnit);
        win.Ae.Play();
        mAe["Ppos" + (i + 1)] = new AeLayerAe(win.Ae);
      }
    }
  }
  /// <summary>
  /// The trigger unit fills the large window on its own side. An ally trigger shows its HP only
  /// when it also appears in atks. An enemy trigger always has its HP hidden. Either array may be
  /// null.
  /// </summary>
  public void PlaySp(SpaceMap_Unit trigger, SpaceMap_Unit[] atks, SpaceMap_Unit[] defs) {
    mAe.Play();
    mArmWindow.Play(trigger.GUnit.Girl.SpArms,trigger.GUnit.Force);
    if (trigger.GUnit.Force == FORCE.ALLY) {
      bool flag = false;
      if (atks != null && Array.Find(atks, (a) => { return a == trigger; }) != null) {
        mAllyBig.SetVisibleHP(true);
        flag = true;
      }
      mAllyBig.SetUnit(trigger.GUnit, false);
      mAllyBig.Ae.Play();
      if (!flag) {
        mAllyBig.SetVisibleHP(false);
      }
      mAe["BigPpos"] = new AeLayerAe(mAllyBig.Ae);
      mAe["CinemaParts04_a"].Visible = true;
      mAe["CinemaParts04_b"].Visible = false;
    }
    else {
      mEnemyBig.SetUnit(trigger.GUnit, false);
      mEnemyBig.Ae.Play();
      mEnemyBig.SetVisibleHP(false);
      mAe["BigEpos"] = new AeLayerAe(mEnemyBig.Ae);
      mAe["CinemaParts04_a"].Visible = false;
      mAe["CinemaParts04_b"].Visible = true;
    }
    if (atks != null) {
      // ap counts only the attackers that are not the trigger. With atks = [A, trigger, B], A goes
      // to slot 1 and B to slot 2. The Ppos or Epos prefix comes from each unit's own force, not
      // the trigger's.
      int ap = 1;
      for(int i = 0; i < atks.Length; i++) {
        if (atks[i] == trigger) { continue; }
        BaseCinemaWindow win = GetWindow(atks[i].GUnit);
        win.Ae.Play();
        string disp_name = atks[i].GUnit.Force == FORCE.ALLY ? "Ppos" : "Epos";
        mAe[disp_name + ap] = new AeLayerAe(win.Ae);
        ap++;
      }
    }
    if (defs != null) {
      for(int i = 0; i < defs.Length; i++) {
        BaseCinemaWindow win = GetWindow(defs[i].GUnit);
        win.Ae.Play();
        string disp_name = defs[i].GUnit.Force == FORCE.ALLY ? "Ppos" : "Epos";
        mAe[disp_name + i] = new AeLayerAe(win.Ae);
      }
    }
  }
  /// <summary>
  /// The defeated unit's large window shows HP. On the same side, the 04_a/04_b choice is the
  /// reverse of the one Play makes for an acting unit.
  /// </summary>
  public void PlayDead(SpaceMap_Unit trigger) {
    mAe.Play();
    if (trigger.GUnit.Force == FORCE.ALLY) {
      mAllyBig.SetVisibleHP(true);
      mAllyBig.SetUnit(trigger.GUnit, true);
      mAllyBig.Ae.Play();
      mAe["BigPpos"] = new AeLayerAe(mAllyBig.Ae);
      mAe["CinemaParts04_a"].Visible = false;
      mAe["CinemaParts04_b"].Visible = true;
    }
    else {
      mEnemyBig.SetVisibleHP(true);
      mEnemyBig.SetUnit(trigger.GUnit, true);
      mEnemyBig.Ae.Play();
      mAe["BigEpos"] = new AeLayerAe(mEnemyBig.Ae);
      mAe["CinemaParts04_a"].Visible = true;
      mAe["CinemaParts04_b"].Visible = false;
    }
  }
  /// <summary>
  /// Indexes the six-slot arrays by UnitNo, choosing the ally or enemy array by force.
  /// </summary>
  BaseCinemaWindow GetWindow(GirlsUnit unit) {
    if (unit.Force == FORCE.ALLY) {
      return mAllyWin[unit.UnitNo];
    }
    else {
      return mEnemyWin[unit.UnitNo];
    }
  }
  /// <summary>
  /// Detaches everything the play methods bound by replacing Ppos0 to Ppos5, Epos0 to Epos5 and
  /// both large slots with empty layers.
  /// </summary>
  public void Stop() {
    mAe.Stop();
    mArmWindow.Stop();
    for (int i = 0; i < 6; i++) {
      mAe["Ppos" + i] = new AeLayer();
      mAe["Epos" + i] = new AeLayer();
    }
    mAe["BigPpos"] = new AeLayer();
    mAe["BigEpos"] = new AeLayer();
  }
  /// <summary>
  /// Per-frame update of the large windows and every small window that was created.
  /// </summary>
  public void Main() {
    mAllyBig.Main();
    mEnemyBig.Main();
    foreach (var win in mEnemyWin) {
      if (win != null) {
        win.Main();
      }
    }
    foreach (var win in mAllyWin) {
      if (win != null) {
        win.Main();
      }
    }
  }
  /// <summary>
  /// Draws only the main player and the arms window.
  /// </summary>
  public void Disp() {
    mAe.Disp();
    mArmWindow.Disp();
  }
  /// <summary>
  /// The damage and effect calls here and below are passed straight to the arms window.
  /// </summary>
  public void PlayDamage(int add_damage) {
    mArmWindow.PlayDamage(add_damage);
  }
  public void PlayDamageOff() {
    mArmWindow.PlayDamageOff();
  }
  public void PlayAddEffect(string[] effects) {
    mArmWindow.PlayAddEffect(effects);
  }
}
