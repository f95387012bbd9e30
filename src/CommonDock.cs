/*
 * Represents one repair dock slot whose behaviour depends on a DOCK_STATE of LOCK, FREE, USE or
 * END. The owning RepairDock creates it, then calls Init with an animation player and atlas, which
 * replays the transition method for the stored state. After that, Disp and Main each look up a
 * handler for mState in a state-keyed table. Main handlers turn taps into calls back to the
 * controller. Transition methods such as Use and End set mState, play an animation and fill or
 * clear the robot info layers. In USE the countdown is worked out from m_EndTime, mNowTime and
 * mStartTime, and reaching zero moves the dock to END.
 */
using Garrimex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonDock
{
  protected Garrimex.AePlayer mAe { get; private set; }
  protected Garrimex.Atlas mAtlas { get; private set; }
  public int mIndex { get; private set; }
	/// <summary>
	/// Both tables hold an entry for each of the four states, because Disp and Main index them
	/// directly with mState.
	/// </summary>
	private Dictionary<DOCK_STATE, Action> DispFunc;
	private Dictionary<DOCK_STATE, Action> MainFunc;
	/// <summary>
	/// When non-null, Main runs this instead of the state handler. Init and OnDestroy reset it to
	/// null.
	/// </summary>
	private Action BusyFunc;
  private RepairDock mControllr;
  /// <summary>
  /// Set by Unlock so that Disp switches to the "Empty" animation once the "Open" animation reaches
  /// its end frame. Init and Use clear it.
  /// </summary>
  private bool mOpenEffect;
  public DOCK_STATE mState;
  public string mRobotID;
  public int mRobotDUID;
  /// <summary>
  /// A Time.realtimeSinceStartup reading paired with mNowTime. Disp_Use adds the real seconds
  /// elapsed since this reading to mNowTime to estimate the current time.
  /// </summary>
  public float mStartTime;
  public DateTime mNowTime;
  /// <summary>
  /// Time at which the repair finishes. End overwrites it with mNowTime.
  /// </summary>
  public DateTime m_EndTime;
	//=============================================================================
	// メソッド.
	//-----------------------------------------------------------------------------
  // メソッド　[ インスタンス構築 ].
	//-----------------------------------------------------------------------------
	public CommonDock(int _idx, RepairDock _ctl)
	{
    mControllr = _ctl;
    FieldInit(_idx);
	}
	//-----------------------------------------------------------------------------
	// メソッド　[ フィールドの初期化 ].
	//-----------------------------------------------------------------------------
	private void FieldInit(int _idx)
	{
    DispFunc = new Dictionary<DOCK_STATE, Action>()
    {
      { DOCK_STATE.LOCK, Disp_Lock },
      { DOCK_STATE.FREE, Disp_Free },
      { DOCK_STATE.USE , Disp_Use  },
      { DOCK_STATE.END , Disp_End  },
    };
    MainFunc = new Dictionary<DOCK_STATE, Action>()
    {
      { DOCK_STATE.LOCK, Main_Lock },
      { DOCK_STATE.FREE, Main_Free },
      { DOCK_STATE.USE , Main_Use  },
      { DOCK_STATE.END , Main_End  },
    };
    mIndex = _idx;
    // Every dock starts locked with no robot: mRobotID is null and mRobotDUID is -1.
    mState = DOCK_STATE.LOCK;
    mRobotID = null;
    mRobotDUID = -1;
	}
  //-----------------------------------------------------------------------------
  // メソッド　[ 破棄時 ].
  //-----------------------------------------------------------------------------
  protected virtual void OnDestroy()
  {
    // After this, mAe is null, so any later Disp or Main call returns at its first check.
    if(DispFunc != null)
    {
      DispFunc.Clear();
      DispFunc = null;
    }  
    if(MainFunc != null)
    {
      MainFunc.Clear();
      MainFunc = null;
    }
    if (mAe != null)
    {
      mAe.Delete();
      mAe = null;
    }
    BusyFunc = null;
    mControllr = null;
    mAtlas = null;
    mRobotID = null;
  }
  //-----------------------------------------------------------------------------
  // メソッド　[ 表示 ].
  //-----------------------------------------------------------------------------
  private void Disp_Lock()
  { 
  
  }

  private void Disp_Free()
  {
    
  }

  private void Disp_Use()
  {
    // Example: mNowTime 12:00:00, m_EndTime 12:30:00 and 90 real seconds since mStartTime leave
    // 28:30 remaining, shown as 00, 28 and 30.
    TimeSpan _nowTime = m_EndTime - mNowTime.AddSeconds(Time.realtimeSinceStartup - mStartTime);
    if(_nowTime.Ticks > 0)
    {
      // Each field is drawn as two digits from the "TimeNum0" glyphs.
      AeNumberUtils.SetAeNumber(mAe,"Hour_"  ,mAtlas,"TimeNum0",2,_nowTime.Hours  , true, true, false);
      AeNumberUtils.SetAeNumber(mAe,"Minute_",mAtlas,"TimeNum0",2,_nowTime.Minutes, true, true, false);
      AeNumberUtils.SetAeNumber(mAe,"Second_",mAtlas,"TimeNum0",2,_nowTime.Seconds, true, true, false);
    }
    else
    {
      // Zero or negative remaining time switches to END, which zeroes the digits and notifies the
      // controller.
      End();
    }
  }

  private void Disp_End()
  {
    
  }

  //-----------------------------------------------------------------------------
  // [ メイン ].
  //-----------------------------------------------------------------------------
  private void Main_Lock()
  {
    if (mAe["TapArea"].Tap)
    {
      TouchEffect.Se = "Se/sysse0002";
      mControllr.OpenUnlockConfirm();
    }
  }

  private void Main_Free()
  {
    if (mAe["TapArea"].Tap)
    {
      TouchEffect.Se = "Se/sysse0002";
      mControllr.OpenGGList(this);
    }
  }

  private void Main_Use()
  {
    if (mAe["HurryupBtn"].Tap)
    {
      TouchEffect.Se = "Se/sysse0002";
      // During the tutorial the confirm dialog is skipped and the dock goes straight to the
      // controller's tutorial path.
      if (!UserData.Root.IsTutorial)
      {
        mControllr.OpenHurryupConfirm(this);
      }
      else
      {
        mControllr.Use_Tutorial(this);
      }
    }
  }

  private void Main_End()
  {
    if (mAe["TapArea"].Tap)
    {
      TouchEffect.Se = "Se/sysse0002";
      mControllr.ReceiveRobot(this);
    }
  }

  //-----------------------------------------------------------------------------
  // 初期化.
  //-----------------------------------------------------------------------------
  public void Init(Garrimex.AePlayer _ae,Garrimex.Atlas _atlas)
  {
    // Disp and Main do nothing until this runs, since both return while mAe is null. Replaying the
    // transition rebuilds the visuals; for example, a dock already in USE restarts "Repair" and
    // refills the robot info.
    mAe = _ae;
    mAtlas = _atlas;
    BusyFunc = null;
    mOpenEffect = false;

    switch (mState)
    {
      case DOCK_STATE.LOCK: Lock(); break;
      case DOCK_STATE.FREE: Free(); break;
      case DOCK_STATE.USE : Use() ; break;
      case DOCK_STATE.END : End() ; break;
    }
  }
  //-----------------------------------------------------------------------------
  // 表示.
  //-----------------------------------------------------------------------------
  public void Disp()
  {
    if (mAe == null) { return; }

    // 状態別表示.
    if (DispFunc != null && DispFunc[mState] != null)
    {
      DispFunc[mState]();
    }

    //ダック解放時のエフェクト
    if (mOpenEffect && mAe.EndFrame)
    {
      mOpenEffect = false;
      mAe.Play("Empty");
    }
  }
  //-----------------------------------------------------------------------------
  // メイン.
  //-----------------------------------------------------------------------------
  public void Main()
  {
    if (mAe == null) { return; }

    // A pending BusyFunc blocks all tap handling for the current state.
    if (BusyFunc != null) 
    {
      BusyFunc();
    }
    else if(MainFunc != null && MainFunc[mState] != null)
    {
      MainFunc[mState]();
    }
  }
  //-----------------------------------------------------------------------------
  // 状態遷移.
  //-----------------------------------------------------------------------------
  public virtual void Lock() 
  { 
    mState = DOCK_STATE.LOCK; 
    mAe.Play("Lock");
    ClearGGInfo();
  }

  /// <summary>
  /// Differs from Free by playing "Open" first and arming mOpenEffect, so Disp later moves on to
  /// "Empty".
  /// </summary>
  public void Unlock()
  {
    mState = DOCK_STATE.FREE; 
    mAe.Play("Open");
    mOpenEffect = true;
    ClearGGInfo();
  }

  public virtual void Free()
  {
    mState = DOCK_STATE.FREE; 
    mAe.Play("Empty");
    ClearGGInfo();
  }

  public virtual void Use() 
  { 
    mState = DOCK_STATE.USE; 
    mAe.Play("Repair");
    mOpenEffect = false;
    // mRobotID and mRobotDUID must already be set, because SetGGInfo looks up both.
    SetGGInfo();
  }

  public virtual void End() 
  { 
    mState = DOCK_STATE.END; 
    mAe.Play("End");
    m_EndTime = mNowTime;

    //時間表示を0に戻す
    AeNumberUtils.SetAeNumber(mAe,"Hour_"  ,mAtlas,"TimeNum0",2,0 , true, true, false);
    AeNumberUtils.SetAeNumber(mAe,"Minute_",mAtlas,"TimeNum0",2,0, true, true, false);
    AeNumberUtils.SetAeNumber(mAe,"Second_",mAtlas,"TimeNum0",2,0, true, true, false);

    SetGGInfo();
    // The controller is called only after mState is END, so its check sees this dock as finished.
    mControllr.LocalCheckDockState();
  }

  private void SetGGInfo()
  {
    HoldRobot _holdRobot = UserData.Robots[mRobotDUID];
    // A user value of "NONE" becomes an empty string, and the custom-name layers are hidden
    // further down.
    string _user = OriginData.Robots[mRobotID].User != "NONE" ? OriginData.Robots[mRobotID].User : string.Empty;
    mAe["ModelNo"].String = OriginData.Robots[mRobotID].ModelNo;
    mAe["GGCustom"].String = _user;
    mAe["GGName"].String = OriginData.Robots[mRobotID].Name;
    if (_holdRobot.IsTeam)
    {
      // The atlas key is built from TeamNo + 1 as two digits; for example, TeamNo 0 gives
      // "TeamNum01".
      mAe["Team"] = mAtlas["TeamNum" + (_holdRobot.TeamNo + 1).ToString("00")];
    }
    else
    {
      mAe["Team"].Visible = false;
    }

    // Replaces the layer with a gauge mirror built from its own texture. The rate is 0.04 +
    // length/20 × 0.96, so an empty name gives 0.04, 10 characters give 0.52 and 20 characters
    // give 1.0.
    mAe["SozaiGGCustom"] = new AeLayerGaugeMirror((mAe["SozaiGGCustom"] as Garrimex.AeLayerAtlas).Tex);
    (mAe["SozaiGGCustom"] as AeLayerGaugeMirror).Rate = 0.04f + _user.Length / 20.0f * 0.96f;
    mAe["GGCustom"].Visible = OriginData.Robots[mRobotID].User != "NONE";
    mAe["SozaiGGCustom"].Visible = OriginData.Robots[mRobotID].User != "NONE";

    // The robot image stays blank until the async atlas load finishes and its callback assigns the
    // atlas's first entry.
    mAe["GG"].Texture = null;
    BaseLoader.EnableGauge = false;
    Loader.Atlas.CreateInsertAsync("Atlas/GGTeam/" + mRobotID, (atlas) =>
    {
      mAe["GG"] = atlas[0];
    }, true, true);
  }

  /// <summary>
  /// Blanks the three text layers and hides Team and SozaiGGCustom. The GG texture is left as it
  /// is.
  /// </summary>
  private void ClearGGInfo()
  {
    mAe["ModelNo"].String = string.Empty;
    mAe["GGCustom"].String = string.Empty;
    mAe["GGName"].String = string.Empty;
    mAe["Team"].Visible = false;
    mAe["SozaiGGCustom"].Visible = false;

  }

}
