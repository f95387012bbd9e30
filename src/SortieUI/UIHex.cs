/*
 * Draws one hex slot from a TeamUnit and groups six of them into a team row. UIHex loads its atlas
 * and player asynchronously; once both are ready, Set stores the unit and ignore value, works out
 * the sortie status and rewrites every named layer, and LoadHex then fetches the girl's portrait
 * atlas on its own. StaminaUpdate redraws only the warning mark and stamina chips, reusing the
 * stored ignore value. UIHexs owns six slots, hands team.Unit[i] to slot i, and exposes an indexer
 * so UIFleetSelect can swap slot objects between rows and the reserve.
 */
using UnityEngine;
using System;

namespace SortieUI {
  //===============================================================
  //６角形スロット処理。編成スロットはタッチでドラッグし、編成出撃待機のUIHexsクラスで操作。
  public class UIHex {
    /// <summary>
    /// A slot counts as occupied when its unit has a girl; this reads mUnit, so it is only valid
    /// after Set.
    /// </summary>
    public bool IsEnable { get { return mUnit.Girl!=null; } }
    public TeamUnit mUnit   { get; private set; }
    public Garrimex.AePlayer mAe  { get; private set; }
    Garrimex.Atlas  mAtlas;
    /// <summary>
    /// Stored so that StaminaUpdate repeats the same SortieCheck that Set used.
    /// </summary>
    int       mIgnoreSt;

    //----------------------
    //読込
    public void Load() {
      // Both callbacks fill their fields later, and SetAe indexes both mAe and mAtlas, so Set must
      // wait until both are filled.
      Loader.Atlas.CreateAsync("Atlas/CommonBattleTeamWinSortie", (Garrimex.Atlas atlas) => { mAtlas = atlas; }, true, true);
      Loader.AePlayer.CreateAsync("Ae/CommonBattleTeamWinSortie", "Atlas/CommonBattleTeamWinSortie", (Garrimex.AePlayer ae) => { mAe = ae; } );
    }
    //タスクとして処理しているので完全なDeleteとして機能するのはここだけ
    public void Delete() {
      // Only the player is deleted; the atlas reference is left alone.
      if( mAe != null ) { mAe.Delete(); mAe = null; }
    }
    //タスク中に使用されているインスタンスなので独自のタイミングで呼ぶ
    public void Disp() {
      mAe.Disp();
    }
    //初期登録処理
    public void Set(TeamUnit unit, int ignore_st = 0) {
      mUnit     = unit;
      mIgnoreSt = ignore_st;
      // Layers are rewritten from the fresh sortie status before the player starts.
      SetAe( mUnit.SortieCheck(ignore_st) );
      mAe.Play();
    }

    //AePlayerの状態を決める
    void SetAe(TeamData.SORTIE_STATUS st) {
      // Set before the branch, so empty slots also show or hide the mark according to the status.
      mAe["ExcMark"].Visible     = CheckExcMark(st);

      // Empty slot: the base uses TeamBase5, the portrait is cleared, the ones-digit layers get
      // the gauge-1 image for 0, and the portrait is not loaded.
      if( !IsEnable ) {
        mAe["FriendFont"].Visible    = false;
        mAe["GuestFont"].Visible     = false;
        mAe["LdrMark"].Visible       = false;
        mAe["DraftNo"].Visible       = false;
        mAe["DraftCrown"].Visible    = false;
        mAe["TeamDown"].Visible      = false;
        mAe["TeamDownBlack"].Visible = false;
        mAe["GirlsHex"].Texture      = null;
        mAe["TeamBreak"].Visible     = false;
        mAe["NowHp10000"].Visible    = false;
        mAe["NowHp1000"].Visible     = false;
        mAe["NowHp100"].Visible      = false;
        mAe["NowHp10"].Visible       = false;
        mAe["NowHp1"].Texture        = mAtlas["MemberHpBn1_0"];
        mAe["MaxHp10000"].Visible    = false;
        mAe["MaxHp1000"].Visible     = false;
        mAe["MaxHp100"].Visible      = false;
        mAe["MaxHp10"].Visible       = false;
        mAe["MaxHp1"].Texture        = mAtlas["MemberHpBn1_0"];
        mAe["HpBar"].Visible         = false;
        mAe["TeamBase"].Texture      = mAtlas["TeamBase5"];
        mAe["TeamBaseHpDanger"].Visible  = false;
        mAe["TeamBaseHpBase1"].Texture   = mAtlas["TeamBaseHpBase1"];
        mAe["StaminaChip5"].Visible  = false;
        mAe["StaminaChip4"].Visible  = false;
        mAe["StaminaChip3"].Visible  = false;
        mAe["StaminaChip2"].Visible  = false;
        mAe["StaminaChip1"].Visible  = false;
        mAe["StaminaChip1"].Visible  = false;
        mAe["StaminaChip1"].Visible  = false;
        mAe["FindNum"].String        = String.Empty;
        mAe["FindMark"].Visible      = false;

      } else {
        // Selects the TeamBase image from RobotType; for example, a RobotType value of 0 uses
        // TeamBase1.
        int idx   = (int)mUnit.Girl.RobotType + 1;//ロボットならばこのbaseレイヤーはロボット化した絵柄になる
        HoldRobot robot = mUnit.Robot;

        // Without a robot there is no HP display. Stamina chips still show; for example, a stamina
        // of 3 shows chips 5, 4 and 3 and hides 2 and 1.
        if( robot == null ) {
          mAe["FriendFont"].Visible    = false;
          mAe["GuestFont"].Visible     = false;
          mAe["LdrMark"].Visible       = mUnit.Girl.TeamPos == 0;
          mAe["DraftNo"].Visible       = false;
          mAe["DraftCrown"].Visible    = false;
          mAe["TeamDown"].Visible      = mUnit.Girl.IsDead;
          mAe["TeamDownBlack"].Visible = mUnit.Girl.IsDead;
          mAe["GirlsHex"].Texture      = null;
          mAe["TeamBreak"].Visible     = false;
          mAe["NowHp10000"].Visible    = false;
          mAe["NowHp1000"].Visible     = false;
          mAe["NowHp100"].Visible      = false;
          mAe["NowHp10"].Visible       = false;
          mAe["NowHp1"].Texture        = mAtlas["MemberHpBn1_0"];
          mAe["MaxHp10000"].Visible    = false;
          mAe["MaxHp1000"].Visible     = false;
          mAe["MaxHp100"].Visible      = false;
          mAe["MaxHp10"].Visible       = false;
          mAe["MaxHp1"].Texture        = mAtlas["MemberHpBn1_0"];
          mAe["HpBar"].Visible         = false;
          mAe["TeamBase"].Texture      = mAtlas["TeamBase" + idx];
          mAe["TeamBaseHpDanger"].Visible  = false;
          mAe["TeamBaseHpBase1"].Texture   = mAtlas["TeamBaseHpBase1"];
          mAe["StaminaChip5"].Visible  = mUnit.Girl.Stamina > 0;
          mAe["StaminaChip4"].Visible  = mUnit.Girl.Stamina > 1;
          mAe["StaminaChip3"].Visible  = mUnit.Girl.Stamina > 2;
          mAe["StaminaChip2"].Visible  = mUnit.Girl.Stamina > 3;
          mAe["StaminaChip1"].Visible  = mUnit.Girl.Stamina > 4;

        } else {
          // Example: 450 of 1000 gives a rate of 0.45 and gauge type 2, while exactly 300 gives
          // 0.3 and type 3.
          float rate          = (float)robot.HpNow / (float)robot.HpMax;
          int   hpGaugeType   = rate <= 0.3f ? 3 : rate <= 0.6f ? 2 : 1;
          // Zero-padded to five characters: 450 becomes "00450", and character i picks the image
          // for place i, so NowHp100 gets "MemberHpBn2_4".
          string hpNow        = robot.HpNow.ToString("00000");  //パフォーマンス上ここで無理矢理文字列化する
          string hpMax        = robot.HpMax.ToString("00000");  //パフォーマンス上ここで無理矢理文字列化する
          string headImageStr = "MemberHpBn" + hpGaugeType + "_";
          
          // Friend and guest labels appear only for planet units and are split by IsFriend.
          mAe["FriendFont"].Visible    = mUnit.IsPlanet &&  mUnit.IsFriend;
          mAe["GuestFont"].Visible     = mUnit.IsPlanet && !mUnit.IsFriend;
          mAe["LdrMark"].Visible       = mUnit.Girl.TeamPos == 0;
          mAe["DraftNo"].Visible       = false;
          mAe["DraftCrown"].Visible    = false;
          mAe["TeamDown"].Visible      = mUnit.Girl.IsDead;
          mAe["TeamDownBlack"].Visible = mUnit.Girl.IsDead;
          mAe["GirlsHex"].Texture      = null;//ジャンプ中真っ黒になっては困るので描画せず。
          mAe["TeamBreak"].Visible     = robot.IsBroken;
          // Hides leading zeros: for 450 only the hundreds, tens and ones places show, and the
          // ones place is never hidden.
          mAe["NowHp10000"].Visible    = robot.HpNow >= 10000;
          mAe["NowHp1000"].Visible     = robot.HpNow >= 1000;
          mAe["NowHp100"].Visible      = robot.HpNow >= 100;
          mAe["NowHp10"].Visible       = robot.HpNow >= 10;
          mAe["NowHp10000"].Texture    = mAtlas[headImageStr + hpNow[0]];
          mAe["NowHp1000"].Texture     = mAtlas[headImageStr + hpNow[1]];
          mAe["NowHp100"].Texture      = mAtlas[headImageStr + hpNow[2]];
          mAe["NowHp10"].Texture       = mAtlas[headImageStr + hpNow[3]];
          mAe["NowHp1"].Texture        = mAtlas[headImageStr + hpNow[4]];
          mAe["MaxHp10000"].Visible    = robot.HpMax >= 10000;
          mAe["MaxHp1000"].Visible     = robot.HpMax >= 1000;
          mAe["MaxHp100"].Visible      = robot.HpMax >= 100;
          mAe["MaxHp10"].Visible       = robot.HpMax >= 10;
          mAe["MaxHp10000"].Texture    = mAtlas[headImageStr + hpMax[0]];
          mAe["MaxHp1000"].Texture     = mAtlas[headImageStr + hpMax[1]];
          mAe["MaxHp100"].Texture      = mAtlas[headImageStr + hpMax[2]];
          mAe["MaxHp10"].Texture       = mAtlas[headImageStr + hpMax[3]];
          mAe["MaxHp1"].Texture        = mAtlas[headImageStr + hpMax[4]];
          // A new gauge layer replaces HpBar on every Set and takes the current rate.
          mAe["HpBar"]                 = new AeLayerGauge(mAtlas["HpBar" + hpGaugeType]);
          ((mAe["HpBar"] as AeLayerGauge)).Rate = rate;
          mAe["HpBar"].Visible         = true;
          mAe["TeamBase"].Texture      = mAtlas["TeamBase" + idx];
          // The danger frame and the HP base image follow the gauge type.
          mAe["TeamBaseHpDanger"].Visible  = hpGaugeType==3;
          mAe["TeamBaseHpBase1"].Texture   = mAtlas["TeamBaseHpBase" + hpGaugeType];
          mAe["StaminaChip5"].Visible  = mUnit.Girl.Stamina > 0;
          mAe["StaminaChip4"].Visible  = mUnit.Girl.Stamina > 1;
          mAe["StaminaChip3"].Visible  = mUnit.Girl.Stamina > 2;
          mAe["StaminaChip2"].Visible  = mUnit.Girl.Stamina > 3;
          mAe["StaminaChip1"].Visible  = mUnit.Girl.Stamina > 4;
          // The find value and its mark show only when positive.
          mAe["FindNum"].String        = mUnit.Girl.Find > 0 ? mUnit.Girl.Find.ToString() : String.Empty;
          mAe["FindMark"].Visible      = mUnit.Girl.Find > 0;
        }

        // Runs only for occupied slots, after TeamBreak visibility is set, which the callback
        // reads.
        LoadHex();
      }
    }

    //GirlsHexをユニットに再設定
    void LoadHex() {
      if( IsEnable ) {
        BaseLoader.EnableGauge = false;
        // The girl id is captured so a late callback for a previous occupant can be recognised.
        var gid = mUnit.Girl.GID;
        Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(mUnit.Girl.GID), (Garrimex.Atlas atlas) => {
          // Drops the result if the slot was deleted, emptied or given a different girl while
          // loading.
          if( mAe == null || !IsEnable || !mUnit.Girl.GID.Equals(gid) ) { return; }
          // Broken robots get their portrait through a monochrome layer.
          if( mAe["TeamBreak"].Visible ) { mAe["GirlsHex"] = new AeLayerMono(atlas[0]); }
          else                           { mAe["GirlsHex"] = atlas[0]; }
        }, true, true);
      }
    }

    //気力ゲージのみを更新したような時に利用
    public void StaminaUpdate() {
      // Empty slots are skipped; HP and portrait are not touched.
      if( IsEnable ) {
        mAe["ExcMark"].Visible     = CheckExcMark( mUnit.SortieCheck(mIgnoreSt) );
        mAe["StaminaChip5"].Visible  = mUnit.Girl.Stamina > 0;
        mAe["StaminaChip4"].Visible  = mUnit.Girl.Stamina > 1;
        mAe["StaminaChip3"].Visible  = mUnit.Girl.Stamina > 2;
        mAe["StaminaChip2"].Visible  = mUnit.Girl.Stamina > 3;
        mAe["StaminaChip1"].Visible  = mUnit.Girl.Stamina > 4;
      }
    }
      
    //-1表記が必要な状態かどうか判定する
    bool CheckExcMark(TeamData.SORTIE_STATUS st) {
      // Returns true for sortie status values below 8.
      return (int)st < 8;
    }
  }

  //===============================================================
  //６角形スロット処理をまとめたもの。編成スロットはUIHexが操作し、UIHexsがそれをまとめて操作する。
  public class UIHexs {
    /// <summary>
    /// One slot per position of team.Unit; the entries stay null until Load creates them.
    /// </summary>
    UIHex[] mUIHex = new UIHex[ 6 ];
    public UIHexs() {
    }

    public void Load() {
      for( int i=0; i<mUIHex.Length; i++ ) {
        mUIHex[ i ] = new UIHex();
        mUIHex[ i ].Load();
      }
    }
    //タスクとして処理しているので完全なDeleteとして機能するのはここだけ
    public void Delete() {
      if( mUIHex != null ) {
        for( int i=0; i<mUIHex.Length; i++ ) {
          if( mUIHex[ i ] != null ) { mUIHex[ i ].Delete(); mUIHex[ i ] = null; }
        }
        mUIHex = null;
      }
    }
    //タスク中に使用されているインスタンスなので独自のタイミングで呼ぶ
    public void Disp() {
      for( int i=0; i<mUIHex.Length; i++ ) { mUIHex[ i ].Disp(); }
    }

    //初期登録処理
    public UIHex this[int i] { 
      get { return mUIHex[ i ]; }
      // Used by UIFleetSelect to swap slot objects between positions and the reserve.
      set { mUIHex[ i ] = value; }
    }

    //チーム情報を渡してUIHexにセットする
    public void SetTeam(TeamData team, int ignore_st = 0) {
      // Requires team.Unit to have at least six entries; each slot is fully redrawn with the same
      // ignore value.
      for( int i=0; i<mUIHex.Length; i++ ) { 
        mUIHex[ i ].Set(team.Unit[i], ignore_st);
      }
    }

    //気力ゲージのみを更新したような時に利用
    public void StaminaUpdate() {
      // Delegates to each slot, which skips itself when empty.
      for( int i=0; i<mUIHex.Length; i++ ) { 
        mUIHex[ i ].StaminaUpdate();
      }
    }
  }
}
