/*
 * Shows a speech cut-in panel with text, a face animation and voice for a unit or the sub-captain.
 * It stays open until the voice stops. Open and OpenSysVoice fill the ally or enemy panel and set
 * the state to NONE while the face loads asynchronously. The load callback then starts playback
 * and sets PLAY. Update closes the panel when the voice ends. Close sets Cancel so that a face
 * arriving after the close is discarded and the state returns to IDLE. Load must finish before
 * Init, which writes into both panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class EventCutin {
  enum STATE {
    NONE,
    IDLE,
    PLAY,
  }
  public Action<GirlsUnit, string> EventOpen;
  public Action EventClose;
  Action InterruptClose;
  public bool IsInterrupt { get; private set; }
  bool IsOpen;
  bool Cancel;
  AePlayer mAllyCutin = null;
  AePlayer mEnemyCutin = null;
  AePlayer mNowCutin = null;
  STATE mState;

  Dictionary<String, Atlas> mCutinAtlas;
  string mSubCaptain;
  DataVoiceList mSysVoice;

  public EventCutin() {
    IsOpen = false;
    mNowCutin = null;
    mState = STATE.NONE;
    mCutinAtlas = new Dictionary<string, Atlas>();
    mSysVoice = DataVoices.List["SUBCAPTAIN"];
  }

  /// <summary>
  /// Counts as active whenever the state is not IDLE. That includes NONE while a face is still
  /// loading and before Init.
  /// </summary>
  public bool IsActive {
    get { return mState != STATE.IDLE; }
  }
  public void Load() {
    Loader.AePlayer.CreateAsync("Ae/CommonBattleComWin_Girls", "Atlas/CommonBattle", (ap) => {
      mAllyCutin = ap;
    });
    Loader.AePlayer.CreateAsync("Ae/CommonBattleComWin_Enemy", "Atlas/CommonBattle", (ap) => {
      mEnemyCutin = ap;
    });
    mSubCaptain = "SUBCAPTAIN";
    mCutinAtlas.Add(mSubCaptain, null);
    Loader.Atlas.CreateAsync(OriginData.GirlsToComBLAtlas(mSubCaptain), (atlas) => {
      mCutinAtlas[mSubCaptain] = atlas;
    }, false, true);
  }
  /// <summary>
  /// The null placeholder is added before the async load, so a repeated VGID requests its atlas
  /// only once.
  /// </summary>
  public void CharaLoad(HoldGirl girl) {
    DataVoices.LoadAsync(girl.GID);
    if (!mCutinAtlas.ContainsKey(girl.VGID)) {
      mCutinAtlas.Add(girl.VGID, null);
      Loader.Atlas.CreateAsync(OriginData.GirlsToComBLAtlas(girl.VGID), (atlas) => {
        mCutinAtlas[girl.VGID] = atlas;
      }, true, true);
    }
  }
  public void Init() {
    mAllyCutin["GirlsCom"] = new AeLayerAe(null);
    mEnemyCutin["GirlsCom"] = new AeLayerAe(null);
    mState = STATE.IDLE;
  }
  /// <summary>
  /// Face players are deleted before their panels. Atlases other than the sub-captain's are only
  /// removed from the dictionary, not freed.
  /// </summary>
  public void Delete() {
    DataVoices.ClearAll(false);
    Loader.Atlas.Clear(OriginData.GirlsToComBLAtlas(mSubCaptain));
    //マテリアル解放処理は持たないこととする。4体分なので負荷はわずか。それに各シーンの合間のイベントで使用することもありうるので。
    if (mAllyCutin != null) {
      if (mAllyCutin["GirlsCom"].AePlayer != null) {
        mAllyCutin["GirlsCom"].AePlayer.Delete();
        mAllyCutin["GirlsCom"].AePlayer = null;
      }
      mAllyCutin.Delete();
      mAllyCutin = null;
    }
    if (mEnemyCutin != null) {
      if (mEnemyCutin["GirlsCom"].AePlayer != null) {
        mEnemyCutin["GirlsCom"].AePlayer.Delete();
        mEnemyCutin["GirlsCom"].AePlayer = null;
      }
      mEnemyCutin.Delete();
      mEnemyCutin = null;
    }
    if (mCutinAtlas != null) {
      mCutinAtlas.Clear();
      mCutinAtlas = null;
    }
  }
  /// <summary>
  /// The callback is stored after Open, and Close invokes it once, then clears it.
  /// </summary>
  public void OpenInterrupt(GirlsUnit _unit, string _ev, Action cb = null) {
    IsInterrupt = true;
    mState = STATE.NONE;
    Open(_unit, _ev);
    if (cb != null) {
      InterruptClose = cb;
    }
  }
  /// <summary>
  /// Whichever panel is chosen becomes mNowCutin. A later Open replaces it before an earlier face
  /// finishes loading.
  /// </summary>
  public void Open(GirlsUnit _unit, string _ev) {
    VoicePlayer.Stop();
    if (_unit.Force == FORCE.ALLY) {
      mNowCutin = mAllyCutin;
    }
    else {
      mNowCutin = mEnemyCutin;
    }
    var voice_data = DataVoices.List[_unit.Girl.GID][_ev];
    mNowCutin["ComWordPos"].String = voice_data.Text;
    mNowCutin["ComNamePos"].String = OriginData.Girls[_unit.Girl.GID].Name;
    mState = STATE.NONE;
    BaseLoader.EnableGauge = false;
    Cancel = false;
    Loader.AePlayer.CreateAsync(OriginData.GetComWinAe(_unit.Girl.GID,voice_data.FaceId), OriginData.GirlsToComBLAtlas(_unit.Girl.VGID), (ap) => {
      // A Close that happened during loading leaves Cancel set, so the late face is deleted
      // instead of shown.
      if (Cancel) {
        Cancel = false;
        mState = STATE.IDLE;
        ap.Delete();
        return;
      }
      if (mNowCutin["GirlsCom"].AePlayer != null){
        mNowCutin["GirlsCom"].AePlayer.Delete();
        mNowCutin["GirlsCom"].AePlayer = null;
      }
      IsOpen = true;
      mNowCutin.Play();
      mNowCutin["GirlsCom"].AePlayer = ap;
      ap.Play();
      // In VR battles the enemy face is mirrored horizontally and the ally face is reset to
      // normal.
      if (Battle.IsVRBattle) {
        //VR図書館
        if(mNowCutin == mEnemyCutin) {
          mNowCutin["GirlsCom"].AePlayer.Flip = Flip.H;
        }
        else {
          mNowCutin["GirlsCom"].AePlayer.Flip = Flip.NORMAL;
        }
      }
      if (EventOpen != null) {
        EventOpen(_unit, _ev);
      }
      VoicePlayer.Stop();
      SoundUtil.PlayGirlsVoice(_unit.Girl.GID, voice_data.ID);
      mState = STATE.PLAY;
    });
  }
  public void OpenSysVoice(string _ev) {
    VoicePlayer.Stop();
    mNowCutin = mAllyCutin;
    mNowCutin["ComWordPos"].String = mSysVoice[_ev].Text;
    mNowCutin["ComNamePos"].String =  OriginData.SysTexts["SUBCAPTAIN"];
    mState = STATE.NONE;
    BaseLoader.EnableGauge = false;
    Cancel = false;
    Loader.AePlayer.CreateAsync(OriginData.GetComWinAe(mSubCaptain,COMMU_FACE.BTL_ATTACK_FACE), OriginData.GirlsToComBLAtlas(mSubCaptain), (ap) => {
      if (Cancel) {
        Cancel = false;
        mState = STATE.IDLE;
        ap.Delete();
        return;
      }
      if (mNowCutin["GirlsCom"].AePlayer != null) {
        mNowCutin["GirlsCom"].AePlayer.Delete();
        mNowCutin["GirlsCom"].AePlayer = null;
      }
      IsOpen = true;
      mNowCutin.Play();
      mNowCutin["GirlsCom"].AePlayer = ap;
      ap.Play();
      SoundUtil.PlaySysVoice(mSysVoice[_ev].ID);
      mState = STATE.PLAY;
    });
  }
  /// <summary>
  /// Cancel stays set until the next Open clears it or a pending load consumes it.
  /// </summary>
  public void Close() {
    if (mNowCutin != null) {
      mNowCutin.Stop();
    }
    IsOpen = false;
    IsInterrupt = false;
    Cancel = true;
    if (EventClose != null) {
      EventClose();
    }
    if (InterruptClose != null) {
      InterruptClose();
      InterruptClose = null;
    }
    mState = STATE.IDLE;
  }
  /// <summary>
  /// Close also sets the state to IDLE, so the assignment after it leaves the same state.
  /// </summary>
  public void Update() {
    switch (mState) {
      case STATE.PLAY:
        if (!VoicePlayer.Active()) {
          Close();
          mState = STATE.IDLE;
        }
        break;
    }
  }
  public void Disp() {
    if (IsOpen && mNowCutin != null) {
    
      mNowCutin.Disp();
    }
  }
}
