/*
 * A popup panel that lets the player choose an auto-team ordering (power or cost) and which armies
 * to include, plus static helpers that pick a girl's robot and her main and sub arms from the
 * user's unassigned stock. The constructor starts async loads, and the AE player reaches mAe only
 * through the load callback, so Start must run after that callback has fired. While IsActive, Main
 * reads taps each frame and Disp draws the panel. Confirming, cancelling or disbanding writes
 * IsSettingState and clears IsActive for the caller to read. Filter choices live as bits in mFlag,
 * which FilterChange and ARMY_FilterChange write and the Get*Army methods read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class TeamAutoFilter
{
 /// <summary>
 /// Result read by the caller once IsActive turns false: NONE after cancel, AUTO_SORTIE or
 /// AUTO_EXISTING after the tap area (chosen by AutoType), BREAKUP after the disband button.
 /// </summary>
 public enum SETTING_STATE
 {
  NONE,
  AUTO_SORTIE,
  AUTO_EXISTING,
  BREAKUP
 }

 public enum FAVORITE_STATE
 {
  ALL,
  RED,
  GRN,
  BLE,
  OTH,
 }

 /// <summary>
 /// Values double as indices into mFlag and mBtn: POWER and COST (0, 1) are an exclusive pair,
 /// ARMY_ALL to ARMY_4 (2 to 6) are the army toggles, and FLAG_MAX (7) is the count.
 /// </summary>
 public enum FILTER
 {
  POWER,
  COST,
  ARMY_ALL,
  ARMY_1,
  ARMY_2,
  ARMY_3,
  ARMY_4,
  FLAG_MAX,
 }

 public TeamAutoFilter()
 {
  IsActive = false;
  IsSettingState = SETTING_STATE.NONE;
  IsFavoriteState = FAVORITE_STATE.ALL;
  Loader.Atlas.CreateAsync("Atlas/Team", null, true, true);
  // mAe stays null until this callback runs, which is why Delete and Disp test it for null.
  Loader.AePlayer.CreateAsync("Ae/TeamAutoFilter", "Atlas/Team",
      delegate(Garrimex.AePlayer ap)
      {
          mAe = ap;
      }
      );
 }
 public bool AutoType { get; private set; }
 public bool IsActive { get; private set; }
 public bool AutoSetting { get; private set; }
 public SETTING_STATE IsSettingState { get; private set; }
 public FAVORITE_STATE IsFavoriteState { get; private set; }
 /// <summary>
 /// Nulls mAe after deleting it, so a second call does nothing.
 /// </summary>
 public void Delete()
 {
  if (mAe != null)
  {
   mAe.Delete();
   mAe = null;
  }
 }
 public void Start()
 {
  IsActive = true;

  mAtlas = Loader.Atlas.Create("Atlas/Team", true, true);
  mBtn = new AeLayerRange[(int)FILTER.FLAG_MAX];

  mAe.name += "AE_TEAMAUTOFILTER";
  mAe.Play();
  mFlag = new Garrimex.Flag((int)FILTER.FLAG_MAX);

  // Each button layer gets two frames; FilterChange and ARMY_FilterChange set Range to 1 for the
  // on image and 0 for the off image.
  mAe["SortieOrderButton"] = new AeLayerRange(mAtlas, "TeamAutoBtn2_", 2);
  mAe["ExsistOrderButton"] = new AeLayerRange(mAtlas, "TeamAutoBtn1_", 2);

  mAe["StatSelect0"] = new AeLayerRange(mAtlas, "StatSelect5_", 2);
  mAe["StatSelect1"] = new AeLayerRange(mAtlas, "StatSelect1_", 2);
  mAe["StatSelect2"] = new AeLayerRange(mAtlas, "StatSelect2_", 2);
  mAe["StatSelect3"] = new AeLayerRange(mAtlas, "StatSelect3_", 2);
  mAe["StatSelect4"] = new AeLayerRange(mAtlas, "StatSelect4_", 2);

  // Slot order must follow FILTER: slot 0 is POWER, slot 1 is COST, and slots 2 to 6 are ARMY_ALL
  // then ARMY_1 to ARMY_4.
  mBtn[0] = mAe["SortieOrderButton"] as AeLayerRange;
  mBtn[1] = mAe["ExsistOrderButton"] as AeLayerRange;

  mBtn[2] = mAe["StatSelect0"] as AeLayerRange;
  mBtn[3] = mAe["StatSelect1"] as AeLayerRange;
  mBtn[4] = mAe["StatSelect2"] as AeLayerRange;
  mBtn[5] = mAe["StatSelect3"] as AeLayerRange;
  mBtn[6] = mAe["StatSelect4"] as AeLayerRange;

  // Defaults are power ordering with every army included.
  FilterChange(FILTER.POWER);
  ARMY_FilterChange(FILTER.ARMY_ALL);
 }
 /// <summary>
 /// Clears POWER and COST, then sets only the target, so the pair behaves like radio buttons.
 /// Tapping COST leaves flag 0 off and flag 1 on, gives the buttons ranges 0 and 1, and sets
 /// AutoType false, so a later confirm yields AUTO_EXISTING.
 /// </summary>
 void FilterChange(FILTER target)
 {
  mFlag.SetFlag((int)FILTER.POWER, (int)FILTER.COST, false);
  mFlag.SetFlag((int)target, true);
  for (int i = 0; i <= 1; ++i)
  {
   mBtn[i].Range = (mFlag.GetFlag(i)) ? 1 : 0;
  }
  AutoType = (mFlag.GetFlag((int)FILTER.POWER)) ? true : false;
 }
 /// <summary>
 /// Choosing ARMY_ALL clears the four single armies. Any other choice clears ARMY_ALL and flips its
 /// own bit; if that leaves ARMY_1 to ARMY_4 all false, ARMY_ALL turns back on. From the default,
 /// tapping ARMY_2 gives only ARMY_2, and tapping it again restores ARMY_ALL.
 /// </summary>
 void ARMY_FilterChange(FILTER ARMY_target)
 {
  if(ARMY_target == FILTER.ARMY_ALL)
  {
   mFlag.SetFlag((int)FILTER.ARMY_ALL, true);
   mFlag.SetFlag((int)FILTER.ARMY_1, (int)FILTER.ARMY_4, false);
  }
  else
  {
   mFlag.SetFlag((int)FILTER.ARMY_ALL, false);
   mFlag.SetFlag((int)ARMY_target, !(mFlag.GetFlag((int)ARMY_target)));

   if(mFlag.CheckFlag((int)FILTER.ARMY_1,(int)FILTER.ARMY_4,false))
   {
    mFlag.SetFlag((int)FILTER.ARMY_ALL, true);
   }
  }
  for (int i = (int)FILTER.ARMY_ALL; i < (int)FILTER.FLAG_MAX; ++i)
  {
    mBtn[i].Range = (mFlag.GetFlag(i)) ? 1 : 0;
  }
 }
 public void Main()
 {
  if (!IsActive)
  {
   return;
  }
  // A menu tap wins over the panel buttons. A scene request is handed to Team and the room is
  // ended, but the panel itself stays active.
  MainMenu.TEv ev = MainMenu.Tap(true);
  if (ev != null)
  {
   if (ev.SceneNext != null)
   {
    Team.NextScene = ev.SceneNext;
    Team.mUseLoader = ev.UseLoader;
    Team.Step = (Team.STEP)ev.Parameter;
    Team.mRoom.UpdateEnd();
   }
  }
  else if (mAe["TapArea"].Tap == true)
  {
   IsSettingState = (AutoType) ? SETTING_STATE.AUTO_SORTIE : SETTING_STATE.AUTO_EXISTING;
   IsActive = false;
  }
  else if (mAe["CancelBtn"].Tap == true)
  {
   IsSettingState = SETTING_STATE.NONE;
   IsActive = false;
  }
  else if (mAe["DisbandBtn"].Tap == true)
  {
   IsSettingState = SETTING_STATE.BREAKUP;
   IsActive = false;
  }

  // Filter and army buttons are still checked in the same frame that the panel closes; each loop
  // handles at most one tap.
  for (int i = 0; i < 2; ++i)
  {
   if (mBtn[i].Tap)
   {
    FilterChange((FILTER)i);
    break;
   }
  }
  for (int i = (int)FILTER.ARMY_ALL; i < (int)FILTER.FLAG_MAX; ++i)
  {
   if (mBtn[i].Tap)
   {
    ARMY_FilterChange((FILTER)i);
    break;
   }
  }
 }
 public void Disp()
 {
  if (!IsActive)
  {
   return;
  }
  if (mAe != null)
  {
   // Draws on the front layer, then restores MAIN so later drawing is not affected.
   Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
   mAe.Disp();
   Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
  }
 }

 /// <summary>
 /// Picks a robot of the girl's type that is not on a team, not under repair, not broken and not
 /// marked IsForExp, and returns null when none remain. The highest level wins. Among robots tied
 /// at that level, the candidates B (best rank) and F (user check) can replace the top pick.
 /// </summary>
 public static HoldRobot RobotSet(HoldGirl Girl)
 {
  HoldRobot holdRobotM = null;
  HoldRobot holdRobotB = null;
  HoldRobot holdRobotF = null;
  List<HoldRobot> tempList = UserData.Robots.GetHoldRobot(delegate (HoldRobot a)
  {
   return ((a != null) && (a.IsTeam == false) && (a.RobotType == Girl.RobotType) && (a.IsRepair == false) && (a.IsBroken == false));
  });
  if (tempList.Count > 0)
  {
   // cnt advances only when nothing is removed, because RemoveAt shifts the next element into slot
   // cnt.
   for (int cnt = 0; cnt < tempList.Count; )
   {
    if (OriginData.Robots[tempList[cnt].RID].IsForExp == true)
    {
     tempList.RemoveAt(cnt);
    }
    else
    {
     ++cnt;
    }
   }
  }
  if (tempList.Count > 0)
  {
   // b minus a sorts by level, highest first; the order among equal levels is not fixed by
   // List.Sort.
   tempList.Sort(delegate (HoldRobot a, HoldRobot b)
   {
    return (b.Level - a.Level);
   });
   holdRobotM = tempList[0];
  }
  if (tempList.Count > 1)
  {
   // Only robots tied with the top level replace F, so its level never changes. F ends as the last
   // tied robot after index 0 whose User is not "NONE", or stays as tempList[0].
   holdRobotF = tempList[0];
   for (int i = 1; i < tempList.Count; ++i)
   {
    if (holdRobotF.Level == tempList[i].Level)
    {
     if(tempList[i].User == "NONE")
     {
      continue;
     }

     holdRobotF = tempList[i];

     foreach (DataRobotsUser item in OriginData.RobotsUsers.List.Values)
     {
      if(item.Girl == Girl.GID && item.Robot == tempList[i].RID)
      {
       holdRobotF = tempList[i];
       break;
      }
     }
    }
   }
  }
  if(tempList.Count > 1)
  {
   // Takes a strictly higher rank among the tied robots, so the earliest one wins a rank tie. With
   // levels 30, 30, 30 and ranks 2, 5, 5, B is the robot at index 1.
   holdRobotB = tempList[0];
   for (int i = 1; i < tempList.Count; ++i)
   {
    if (holdRobotB.Level == tempList[i].Level && holdRobotB.Rank < tempList[i].Rank)
    {
    holdRobotB = tempList[i];
    }
   }
  }
  if (holdRobotM != null)
  {
   #region 出現するぬいぷちの設定
   // F is applied after B, so when both differ from tempList[0], F is returned.
   if (holdRobotB != null && tempList[0] != holdRobotB)
   {
    holdRobotM = holdRobotB;
   }
   if (holdRobotF != null && tempList[0] != holdRobotF)
   {
    holdRobotM = holdRobotF;
   }
   #endregion
  }
  return (holdRobotM);
 }
 /// <summary>
 /// m holds arms usable only as main, and t holds every main-capable arm, both unassigned and
 /// allowed for the girl's type. Without dual_check, m is tried first and t is the fallback.
 /// Returns null for a null girl or an empty list.
 /// </summary>
 public static HoldArms MainArmsSet(HoldGirl Girl, int pos, bool dual_check)
 {
  HoldArms holdWeaponM = null;
  List<HoldArms> tempList = null;

  if (Girl != null)
  {
   var m = UserData.Arms.GetHoldArms(delegate (HoldArms a)
   {
    // RobotType on arms is a bitmask with one bit per ROBOT_TYPE; a type value of 2 tests bit 4.
    return ((a != null) && (a.IsTeam == false) && (a.IsEquipMain) && (a.IsEquipSub == false) && ((a.RobotType & (1 << (int)Girl.RobotType)) != 0));
   });
   var t = UserData.Arms.GetHoldArms(delegate (HoldArms a)
   {
    return ((a != null) && (a.IsTeam == false) && (a.IsEquipMain) && ((a.RobotType & (1 << (int)Girl.RobotType)) != 0));
   });

   if (dual_check == false)
   {
    tempList = m;
    if (tempList.Count == 0)
    {
     tempList = t;
    }
   }
   else
   {
    tempList = t;
   }
   if (tempList.Count > 0)
   {
    holdWeaponM = tempList[0];
    switch (Girl.RobotType)
    {
     case ROBOT_TYPE.ATTACKER:
      {
       tempList.Sort(delegate (HoldArms a, HoldArms b)
       {
        // Each DPS is cast to int before subtracting, so arms at 10.7 and 10.2 compare as equal.
        return ((int)GameCalc.GetArmsDpsAutoTeam(b, Girl) - (int)GameCalc.GetArmsDpsAutoTeam(a, Girl));
       });
       holdWeaponM = tempList[0];
      }
      break;
     case ROBOT_TYPE.SNIPER:
      {
       tempList.Sort(delegate (HoldArms a, HoldArms b)
       {
        return ((int)GameCalc.GetArmsDpsAutoTeam(b, Girl) - (int)GameCalc.GetArmsDpsAutoTeam(a, Girl));
       });
       holdWeaponM = tempList[0];
      }
      break;
     case ROBOT_TYPE.ELECTRONICWAR:
      {
       tempList.Sort(delegate (HoldArms a, HoldArms b)
       {
        return ((int)GameCalc.GetArmsDpsAutoTeam(b, Girl) - (int)GameCalc.GetArmsDpsAutoTeam(a, Girl));
       });
       holdWeaponM = tempList[0];
      }
      break;
     case ROBOT_TYPE.TANKER:
      {
       tempList.Sort(delegate (HoldArms a, HoldArms b)
       {
        return ((int)GameCalc.GetArmsDpsAutoTeam(b, Girl) - (int)GameCalc.GetArmsDpsAutoTeam(a, Girl));
       });
       holdWeaponM = tempList[0];
      }
      break;
    }
   }
  }

  return (holdWeaponM);
 }
 /// <summary>
 /// Uses the same m and t choice as MainArmsSet, applied to sub arms, and then ranks them per type.
 /// ATTACKER ranks by DPS and SNIPER by RangeMax, highest first. ELECTRONICWAR and TANKER rank by
 /// Power and then prefer certain icons.
 /// </summary>
 public static HoldArms SubArmsSet(HoldGirl Girl, int pos, bool dual_check)
 {
  HoldArms holdWeaponS = null;
  List<HoldArms> tempList = null;
  var m = UserData.Arms.GetHoldArms(delegate (HoldArms a)
  {
   return ((a != null) && (a.IsTeam == false) && (a.IsEquipMain == false) && (a.IsEquipSub) && ((a.RobotType & (1 << (int)Girl.RobotType)) != 0));
  });
  var t = UserData.Arms.GetHoldArms(delegate (HoldArms a)
  {
   return ((a != null) && (a.IsTeam == false) && (a.IsEquipSub) && ((a.RobotType & (1 << (int)Girl.RobotType)) != 0));
  });

  if (dual_check == false)
  {
   tempList = m;
   if (tempList.Count == 0)
   {
    tempList = t;
   }
  }
  else
  {
   tempList = t;
  }
  if (tempList.Count > 0)
  {
   holdWeaponS = tempList[0];
   switch (Girl.RobotType)
   {
    case ROBOT_TYPE.ATTACKER:
     {
      tempList.Sort(delegate (HoldArms a, HoldArms b)
      {
       return ((int)GameCalc.GetArmsDpsAutoTeam(b, Girl) - (int)GameCalc.GetArmsDpsAutoTeam(a, Girl));
      });
      holdWeaponS = tempList[0];
     }
     break;
    case ROBOT_TYPE.SNIPER:
     {
      tempList.Sort(delegate (HoldArms a, HoldArms b)
      {
       return (b.RangeMax - a.RangeMax);
      });
      holdWeaponS = tempList[0];
     }
     break;
    case ROBOT_TYPE.ELECTRONICWAR:
     {
      // With arms sorted by power, the first INTERRUPTION arm wins if it is not the top arm.
      // Otherwise the first DEVICE arm wins if it is not the top arm, and otherwise the top arm is
      // used. A missing icon falls back to tempList[0].
      HoldArms[] maxList = new HoldArms[2];
      tempList.Sort(delegate (HoldArms a, HoldArms b)
      {
       return (b.Power - a.Power);
      });
      holdWeaponS = tempList[0];

      maxList[0] = CheckArmsIconType(tempList, WEAPON_ICON.DEVICE);
      maxList[1] = CheckArmsIconType(tempList, WEAPON_ICON.INTERRUPTION);

      if (tempList[0].AID != maxList[0].AID)
      {
       holdWeaponS = maxList[0];
      }
      if (tempList[0].AID != maxList[1].AID)
      {
       holdWeaponS = maxList[1];
      }
     }
     break;
    case ROBOT_TYPE.TANKER:
     {
      tempList.Sort(delegate (HoldArms a, HoldArms b)
      {
       return (b.Power - a.Power);
      });
      // Gives the highest-power SHIELD arm, or the highest-power arm when no shield exists.
      holdWeaponS = CheckArmsIconType(tempList, WEAPON_ICON.SHIELD);
     }
     break;
   }
  }

  return (holdWeaponS);
 }
 /// <summary>
 /// Linear scan that returns the first arm with the icon, or List[0] when none matches; an empty
 /// list throws on the List[0] index.
 /// </summary>
 public static HoldArms CheckArmsIconType(List<HoldArms> List, WEAPON_ICON icon)
 {
  HoldArms mArm = List[0];
  for (int j = 0; j < List.Count; ++j)
  {
   if (OriginData.Arms[List[j].AID].Icon == icon)
   {
    mArm = List[j];
    break;
   }
  }

  return (mArm);
 }
 /// <summary>
 /// With ARMY_ALL off, keeps girls whose Army matches an enabled toggle: ARMY_1 to 1, ARMY_2 to 2,
 /// ARMY_3 to 3, ARMY_4 to 0. Other Army values are dropped. Either branch returns a new list and
 /// leaves the input unchanged.
 /// </summary>
 public List<HoldGirl> GetGirisArmy(List<HoldGirl> List)
 {
  List<HoldGirl> Target;

  if (mFlag.CheckFlag((int)FILTER.ARMY_ALL, false))
  {
   Target = new List<HoldGirl>();
   foreach (var Girl in List)
   {
    if (mFlag.CheckFlag((int)FILTER.ARMY_1, true) && Girl.Army == 1)
    {
     Target.Add(Girl);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_2, true) && Girl.Army == 2)
    {
     Target.Add(Girl);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_3, true) && Girl.Army == 3)
    {
     Target.Add(Girl);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_4, true) && Girl.Army == 0)
    {
     Target.Add(Girl);
    }
   }
  }
  else
  {
   Target = new List<HoldGirl>(List);
  }

  return (Target);
 }
 /// <summary>
 /// Same army mapping and copy rule as GetGirisArmy, applied to robots.
 /// </summary>
 public List<HoldRobot> GetRobotArmy(List<HoldRobot> List)
 {
  List<HoldRobot> Target;

  if (mFlag.CheckFlag((int)FILTER.ARMY_ALL, false))
  {
   Target = new List<HoldRobot>();
   foreach (var Robot in List)
   {
    if (mFlag.CheckFlag((int)FILTER.ARMY_1, true) && Robot.Army == 1)
    {
     Target.Add(Robot);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_2, true) && Robot.Army == 2)
    {
     Target.Add(Robot);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_3, true) && Robot.Army == 3)
    {
     Target.Add(Robot);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_4, true) && Robot.Army == 0)
    {
     Target.Add(Robot);
    }
   }
  }
  else
  {
   Target = new List<HoldRobot>(List);
  }

  return (Target);
 }
 /// <summary>
 /// Same army mapping and copy rule as GetGirisArmy, applied to arms.
 /// </summary>
 public List<HoldArms> GetWeaponArmy(List<HoldArms> List)
 {
  List<HoldArms> Target;

  if (mFlag.CheckFlag((int)FILTER.ARMY_ALL, false))
  {
   Target = new List<HoldArms>();
   foreach (var Weapon in List)
   {
    if (mFlag.CheckFlag((int)FILTER.ARMY_1, true) && Weapon.Army == 1)
    {
     Target.Add(Weapon);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_2, true) && Weapon.Army == 2)
    {
     Target.Add(Weapon);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_3, true) && Weapon.Army == 3)
    {
     Target.Add(Weapon);
    }
    else if (mFlag.CheckFlag((int)FILTER.ARMY_4, true) && Weapon.Army == 0)
    {
     Target.Add(Weapon);
    }
   }
  }
  else
  {
   Target = new List<HoldArms>(List);
  }

  return (Target);
 }

 /// <summary>
 /// Seven bits indexed by FILTER; public, and the army filter methods read it.
 /// </summary>
 public Garrimex.Flag mFlag;
 Garrimex.AePlayer mAe;
 Garrimex.Atlas mAtlas;
 /// <summary>
 /// Button layers in FILTER order, tested for taps in Main and given on/off frames by the filter
 /// methods.
 /// </summary>
 AeLayerRange[] mBtn;
}
