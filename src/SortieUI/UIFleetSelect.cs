/*
 * Drives the slot area of the sortie screen. Three rows of six hex slots sit on a sliding page,
 * holding the previous, current and next team, and only row 1 (the current team) reacts to taps
 * and drops. Init binds each slot's player to a page layer, SetTeamNo fills the rows from
 * UserData.Teams, and Start or StartReserveDrag chooses the UpdateFunc chain that Update runs
 * every frame. A touch either swipes to another team, taps open the girls list panel, or, after
 * holding still for DRAG_TIME, carries a slot's player that Disp draws under the finger until
 * release swaps it with the slot or reserve below. OnEnd is cleared as it fires, so each Start
 * reports at most once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Garrimex;

//===============================================================
//出撃待機画面、編成選択画面で使われているUIのスロット部分の部品。
//編成のスワイプ処理とスロットのドラッグ＆ドロップを含むので、AeLayerの自動割当をOFFにして必要な部分を手動分割している。
//移動中はのりもの以外のスロットは見せたくないが、分割している都合上マスクをかけなくてはならないが、
//キャラクターの体の部分だけクリッピングしたいのでそれはマスクアニメで対処することにし、
//マスクを管理しやすいように、必要なレイヤーだけをここで再ロードするようにしている。
//なお編成や反映やジャンプやコスプレ販売は含まれていない。
namespace SortieUI {
  /// <summary>
  /// Holds three rows of slots, an optional reserve slot and the per-frame handler chain; the
  /// reserve and drag switches are fixed at construction.
  /// </summary>
  public class UIFleetSelect {
    bool      IsInit;
    bool      IsDrag;
    /// <summary>
    /// True while the girls list panel is open; both close callbacks in OpenGirlsStatus reset it.
    /// </summary>
    bool      mIsBusy;
    bool      mReserveOn;
    bool      mDragOn;
    public int mTeamNo;
    /// <summary>
    /// Touched slot on row 1 (0–5), or FRIEND_IDX for the reserve; dragLayer and dragHex both
    /// resolve through this value.
    /// </summary>
    int       mDragHexNo;
    float     mPushTime;
    float     DRAG_TIME = 0.2f;//ドラッグ処理に以降するまでの押し続け時間
    /// <summary>
    /// Multicast delegate: touch handlers are combined with the slide page update through += and
    /// removed through -=, so both can run in the same frame.
    /// </summary>
    Action    UpdateFunc;
    Action    OnEnd;
    Action    OnOpenGirlsStatus;//女の子一覧を開く前に動かしたい動作（バトルウインドウを閉じたい）があれば実行される
    Action    OnCloseGirlsStatus;//女の子一覧を閉じた後、OnGotoShopの前に実行される
    Action    OnGotoShop;
    Action<MainMenu.TEv> OnTEv;

    // 予備枠。専用で用意するのは編成ごとの編集が出来てしまう＆反映ボタンで期待する挙動にとても難がある為。
    TeamUnit  mReserveUnit;
    /// <summary>
    /// Caller-owned layer whose player is exchanged with slot players, which lets the reserve unit
    /// move into row 1 and back.
    /// </summary>
    AeLayerAe mReserveLayer;
    UIHex     mUIHexReserve;

    /// <summary>
    /// Index 0, 1 and 2 hold the previous, current and next team as loaded by SetTeamNo; every
    /// touch and swap works on index 1 only.
    /// </summary>
    UIHexs[]  mUIHexs = new UIHexs[3];
    UISlidePageEx mUISlidePage = new UISlidePageEx();

    //女の子一覧パネル
    UIGirlsStatus mUIGirlsStatus   = new UIGirlsStatus();
    List<HoldGirl> mGirlsList = new List<HoldGirl>();
    
    /// <summary>
    /// Used both as the reserve's index in sorting arrays and as the value written there for planet
    /// units.
    /// </summary>
    readonly int FRIEND_IDX = 6;//このクラス内のみ、USERUNIT数+1で許される。

    readonly string[] mHexPosLayerName 
      = new string[] { "MemberPos1","MemberPos2","MemberPos3","MemberPos4","MemberPos5","MemberPos6" };

    /// <summary>
    /// The reserve slot object exists only when reserve is true; StartReserveDrag and every guarded
    /// reserve path depend on it.
    /// </summary>
    public UIFleetSelect(bool reserve, bool drag) {
      mUIHexs[0] = new UIHexs();
      mUIHexs[1] = new UIHexs();
      mUIHexs[2] = new UIHexs();
      
      mReserveOn = reserve;
      mDragOn    = drag;
      if( mReserveOn ) {
        mUIHexReserve = new UIHex();
      }
    }

    /// <summary>
    /// UIHex.Load is asynchronous, and Init reads each slot's mAe, so the loads have to finish
    /// before Init runs.
    /// </summary>
    public void Load(string slidepage_ae, string slidepage_atlas) {
      mUIHexs[0].Load();
      mUIHexs[1].Load();
      mUIHexs[2].Load();
      mUISlidePage.Load(slidepage_ae, slidepage_atlas);
      mUIGirlsStatus.Load();

      if( mReserveOn ) {
        mUIHexReserve.Load();
      }
    }
    /// <summary>
    /// Each member is nulled after deletion, so a repeated call does nothing, but the object cannot
    /// be used again.
    /// </summary>
    public void Delete() { 
      if( mUIHexReserve  != null ) { mUIHexReserve.Delete();  mUIHexReserve  = null; }
      if( mUIHexs        != null ) { 
        for(int i=0; i<mUIHexs.Length; i++ ) {
          if( mUIHexs[i]  != null ) { mUIHexs[i].Delete();  mUIHexs[i]  = null; }
        }
        mUIHexs = null;
      }
      if( mUISlidePage   != null ) { mUISlidePage.Delete();   mUISlidePage   = null; }
      if( mUIGirlsStatus != null ) { mUIGirlsStatus.Delete(); mUIGirlsStatus = null; }
      if( mGirlsList     != null ) { mGirlsList.Clear();   mGirlsList     = null; }
   
    }

    /// <summary>
    /// The layer binding runs only on the first call; later calls re-init the page, rebind the
    /// reserve layer and reload the teams.
    /// </summary>
    public void Init(int teamNo, AeLayerAe reserveLayer, Action onGotoShop, Action<MainMenu.TEv> onTEv) {//予備枠のレイヤーや初期値を登録
      if( !IsInit ) { 
        IsInit = true;
        OnGotoShop     = onGotoShop;
        OnTEv          = onTEv;
        mUIGirlsStatus.Init();

        //タスクの呼び出し状態や天候エフェクトを保持するためにLoad時にリネームするようにしていて、
        //それによってAeLayerのボーンと一致しなくなるため、アニメーションせずに予め割り当てしておく
        //もしくは参照ではなく名前検索にするかだが、Sxの改造を最低限に収めたい事を優先する
        for( int h=0; h<mUIHexs.Length; h++ ) {
          // Wraps each slot player of row h in the named layer of page h; later swaps exchange the
          // AePlayer inside these wrappers, never the wrappers themselves.
          for( int i=0; i<6; i++ ) { mUISlidePage.mAe[h][ mHexPosLayerName[i] ] = new AeLayerAe(mUIHexs[h][i].mAe); }
        }
      }
      mUISlidePage.Init();

      if( mReserveOn ) { 
        mReserveLayer             = reserveLayer;
        mReserveLayer.AePlayer    = mUIHexReserve.mAe;
        // With no friend, an empty TeamUnit keeps the reserve slot disabled.
        mReserveUnit              = UserData.Strategy.Friend==null ? new TeamUnit(false, false, false) : UserData.Strategy.Friend.Unit;
      }
      SetTeamNo(teamNo);
    }

    public void Play() {
      mUISlidePage.Play();
    }

    public void Stop() {
      mUISlidePage.Stop();
    }

    public void Disp() {
      mUISlidePage.Disp();
      mUIGirlsStatus.Disp();

      // Drawn after the page and panel, so the carried player stays on top and follows touch 0.
      if( IsDrag ) {
        dragLayer.AePlayer.X        = Garrimex.Touch.X(0);
        dragLayer.AePlayer.Y        = Garrimex.Touch.Y(0);
        dragLayer.AePlayer.Disp();
      }
    }

    public void Start(Action onEnd, Action onOpenGirlsStatus=null, Action onCloseGirlsStatus=null) {
      // The default chain is swipe-only; the loop below adds a touch handler if a row-1 slot was
      // hit.
      UpdateFunc          = mUISlidePage.Update;
      OnEnd               = onEnd;
      OnOpenGirlsStatus   = onOpenGirlsStatus;
      OnCloseGirlsStatus  = onCloseGirlsStatus;
      // Runs when the swipe settles. Subtracting the page offset reloads the rows so the reached
      // team lands in row 1; for example, mTeamNo 2 and result 1 give SetTeamNo(1).
      mUISlidePage.Start((int result) => {
        UpdateFunc -= mUISlidePage.Update;
        if( result != 0 ) { SetTeamNo(mTeamNo - result); }//自然にスワイプして進めたように見せる為にこうしている
              if( OnEnd!=null ) { OnEnd(); OnEnd = null; }
      } );

      for( int i=0; i<6; i++ ) {
        // Only row 1 is scanned, and the first slot whose layer reports Edge wins; if none does,
        // only the swipe runs.
        if( mUISlidePage.mAe[1][ mHexPosLayerName[i] ].Edge ) {
          if(i==0) { UpdateFunc = Update_LeaderTap; }//リーダーならばタップしたら女の子一覧を開く
          else     { UpdateFunc = Update_DragCount; }//リーダー以外ならばドラッグ可能かどうか

          mPushTime   = 0f;
          mDragHexNo  = i;
          UpdateFunc += mUISlidePage.Update;
          break;
        }
      }
    }

    public void StartReserveDrag(Action onEnd, Action onOpenGirlsStatus=null, Action onCloseGirlsStatus=null) {//予備枠にドラッグ中の初期値を設定する
      // The slide page update is left out, so the page cannot swipe during a reserve drag.
      UpdateFunc          = Update_DragCount;
      OnEnd               = onEnd;
      OnOpenGirlsStatus   = onOpenGirlsStatus;
      OnCloseGirlsStatus  = onCloseGirlsStatus;
      mPushTime           = 0f;
      mDragHexNo          = FRIEND_IDX;
    }

    //============================
    //Update_*
    public void Update() {
      // Row 1 stamina is refreshed every frame, even when no handler is active.
      mUIHexs[1].StaminaUpdate();
      if( UpdateFunc != null ) { UpdateFunc(); }
    }
    //何もなければ女の子一覧を開く、一定距離移動していたら何もしない、一定時間押し続けたらドラッグ処理に移行
    void Update_DragCount() {
      if( dragLayer.Tap ) { 
        OpenGirlsStatus();
      
      } else {
        // The distance from the touch start separates a hold (under 64) from a swipe.
        Vector2 start = new Vector2(Garrimex.Touch.StartX(0), Garrimex.Touch.StartY(0));
        Vector2 now   = new Vector2(      Garrimex.Touch.X(0),       Garrimex.Touch.Y(0));
        float distance = Vector2.Distance(start, now);
        if( dragLayer.Push && distance < 64.0f ) {
          if( mDragOn ) {//指定可能な状態のみ

            // A reserve drag needs an occupied reserve; row slots are not checked here.
            if( !IsReserveDrag || dragHex.IsEnable ) { 
              mPushTime += Time.deltaTime;
              // Time accumulates only while the finger stays within range; at 60 fps this takes
              // about 12 frames.
              if( mPushTime >= DRAG_TIME ) {
                SePlayer.Play("Se/sysse0017", 128, 1.0f, false);
                // Cancelling freezes the page while the player is carried, and the slot layer is
                // hidden because Disp draws its player at the finger instead.
                mUISlidePage.Cancel();
                UpdateFunc    = Update_Drag;
                UpdateFunc   += mUISlidePage.Update;
                IsDrag        = true;
                dragLayer.Visible = false;
              }
            }
          }
        } else {
          // The finger was released or moved away. A reserve drag ends and reports, while a row
          // slot falls back to swipe-only, so Start's slide callback does the reporting.
          if( IsReserveDrag ) {
            UpdateFunc -= Update_DragCount;
            if( OnEnd != null ) { OnEnd(); OnEnd = null; }
          } else {
            UpdateFunc = mUISlidePage.Update;
          }
        }
      }
    }
    //ドラッグパネルが指定可能な上にあるならば入れ替え処理、指定不可能ならば元に戻る
    void Update_Drag() {
      // Waits for release; the slide update stays in the chain after Update_Drag is removed.
      if( Garrimex.Touch.End(0) ) {
        UpdateFunc -= Update_Drag;

        TouchEffect.Se = "Se/sysse0016";
        IsDrag           = false;
        dragLayer.Visible= true;

        // Dropping on the reserve swaps only when the reserve is occupied; the player and the
        // UIHex are swapped together so each layer keeps drawing its own unit's data.
        if( mReserveOn && mReserveLayer.Push ) {
          if(mUIHexReserve.IsEnable) {
            AePlayer   ae   = mReserveLayer.AePlayer;
            mReserveLayer.AePlayer    = dragLayer.AePlayer;
            dragLayer.AePlayer        = ae;
            UIHex hex       = mUIHexReserve;
            mUIHexReserve   = dragHex;
            dragHex         = hex;
          }
        } else {
          // The loop starts at 1, so the leader slot never accepts a drop; releasing over no slot
          // leaves the layout unchanged.
          for( int i=1; i<6; i++ ) { 
            if( mUISlidePage.mAe[1][ mHexPosLayerName[i] ].Push ) {
              AePlayer   ae  = mUISlidePage.mAe[1][ mHexPosLayerName[i] ].AePlayer;
              mUISlidePage.mAe[1][ mHexPosLayerName[i] ].AePlayer = dragLayer.AePlayer;
              dragLayer.AePlayer= ae;
              UIHex hex = mUIHexs[1][i];
              mUIHexs[1][i]     = dragHex;
              dragHex           = hex;
              break;
            }
          }
        }

        // Reports the end whether or not a swap happened.
        if( OnEnd != null ) { OnEnd(); OnEnd = null; }
      }
    }
    //リーダースロットを押した時の処理
    void Update_LeaderTap() {
      if( dragLayer.Tap ) { 
        OpenGirlsStatus();
      }
    }

    //============================
    public bool IsBusy {
      get { return mIsBusy || mUISlidePage.IsBusy; }
    }

    //現在の並びを返します
    //ド新規で初期化した時などに用いる想定
    public int[] GetTeamSorting() {
      // Example: an empty slot gives -1, a planet unit gives 6, and a girl with TeamPos 4 sitting
      // in slot 2 gives sorting[2] = 4. Index 6 exists only with a reserve.
      int[] sorting = null;
      if( mReserveOn ) {
        sorting = new int[7];
      } else {
        sorting = new int[6];
      }
      //予備枠が編成された場合でも別処理されることが無いように計7名分の並びを返します
      for( int i=0; i<sorting.Length; i++ ) {
        UIHex hex = i<FRIEND_IDX ? mUIHexs[1][i] : mUIHexReserve;
        if(!hex.IsEnable)          { sorting[i] = -1; }
        else if( hex.mUnit.IsPlanet ) { sorting[i] = FRIEND_IDX;  }
        else                       { sorting[i] = hex.mUnit.Girl.TeamPos; }//switchの実行結果と合わせています
      }
      return sorting;
    }     

    //現在の並びを操作します
    //採用したものは予備枠が編成された場合死亡扱いのみの出場なのでスルーする挙動
    public void SetTeamSorting(int[] sorting) {
      // Swaps slot i with slot num in index order, so each later entry acts on the layout left by
      // earlier swaps. Null input, values of -1 or 6, and index 6 are skipped.
      if( sorting!=null ) { 
        for( int i=0; i<sorting.Length; i++ ) {
          int num = sorting[i];
          if( i < FRIEND_IDX && 0 <= num && num < FRIEND_IDX ) {
            string lyr1 = mHexPosLayerName[ i ];
            string lyr2 = mHexPosLayerName[ num ];
            AePlayer   ae  = mUISlidePage.mAe[1][lyr1].AePlayer;
            mUISlidePage.mAe[1][lyr1].AePlayer = mUISlidePage.mAe[1][lyr2].AePlayer;
            mUISlidePage.mAe[1][lyr2].AePlayer= ae;
            UIHex hex = mUIHexs[1][i];
            mUIHexs[1][i]     = mUIHexs[1][num];
            mUIHexs[1][num]   = hex;
          }
        }
      }
    }

    //合計探索力計算
    public int GetTotalFind() {
      // Counts only occupied row-1 slots; the reserve is not included.
      int find = 0;
      for( int i=0; i<6; i++ ) { 
        UIHex hex = mUIHexs[1][i];
        if(hex.IsEnable) { find += hex.mUnit.Girl.Find; }
      }
      return find;
    }

    //初期化
    void SetTeamNo(int teamNo, int ignore_st=0) {//編成の番号を指定すると関連する情報を読込時の状態に戻し、指定した状態へと更新する
      int[] no = new int[3];
      // The current number and its two neighbours pass through LoopNum with range 0 to
      // TeamListMax-1 before indexing UserData.Teams.
      no[1]       = Dalrenex.Utility.LoopNum(teamNo, 0, UserData.Root.TeamListMax-1);
      no[0]       = Dalrenex.Utility.LoopNum(no[1]-1, 0, UserData.Root.TeamListMax-1);
      no[2]       = Dalrenex.Utility.LoopNum(no[1]+1, 0, UserData.Root.TeamListMax-1);
      mTeamNo     = no[1];
      // Reloading all three rows resets any swaps made on the screen; ignore_st is passed on to
      // each slot's SortieCheck.
      mUIHexs[0].SetTeam( UserData.Teams[ no[0] ], ignore_st );
      mUIHexs[1].SetTeam( UserData.Teams[ no[1] ], ignore_st );
      mUIHexs[2].SetTeam( UserData.Teams[ no[2] ], ignore_st );
        
      if( mReserveOn ) {
        mUIHexReserve.Set(mReserveUnit, ignore_st);

        // Moves an occupied reserve into the first empty non-leader slot. Example: if slots 1–3
        // are filled and 4 is empty, the reserve fills slot 4 and the empty slot object becomes
        // the reserve.
        for( int i=1; i<6; i++ ) { 
          if( !mUIHexs[1][i].IsEnable && mUIHexReserve.IsEnable ) { 
            AePlayer       ae  = mUISlidePage.mAe[1][ mHexPosLayerName[i] ].AePlayer;
            mUISlidePage.mAe[1][ mHexPosLayerName[i] ].AePlayer = mReserveLayer.AePlayer;
            mReserveLayer.AePlayer= ae;
            UIHex hex       = mUIHexs[1][i];
            mUIHexs[1][i]   = mUIHexReserve;
            mUIHexReserve   = hex;
            break;
          }
        }
      }
    }

    //女の子一覧パネルを開く
    void OpenGirlsStatus() {

      // Stops any swipe in progress before deciding whether the panel opens.
      mUISlidePage.Cancel();

      //指定可能な女の子のみ一覧画面を開く、機械生命はフレンドが選べなくなり不評
      if( dragHex.IsEnable && !dragHex.mUnit.IsPlanet ) {
        // Builds the list from row 1's non-planet girls in slot order, then the reserve; girl_idx
        // is the touched girl's position in that list.
        mGirlsList.Clear();
        for( int i=0; i<6; i++ ) { 
          if( mUIHexs[1][i].IsEnable && !mUIHexs[1][i].mUnit.IsPlanet ) { mGirlsList.Add( mUIHexs[1][i].mUnit.Girl ); }
        }
        if( mReserveOn && mUIHexReserve.IsEnable && !mUIHexReserve.mUnit.IsPlanet ) { mGirlsList.Add( mUIHexReserve.mUnit.Girl ); }

        int girl_idx = -1;
        for( int i=0; i<mGirlsList.Count && girl_idx<0; i++ ) {
          if( mGirlsList[i] == dragHex.mUnit.Girl ) { girl_idx = i; }
        }

        mIsBusy = true;
        // The open and close hooks each fire once and are then cleared.
        if( OnOpenGirlsStatus!=null ) { OnOpenGirlsStatus(); OnOpenGirlsStatus = null; }
        // The panel's Main replaces the touch handler, and the page keeps updating behind it.
        UpdateFunc = mUIGirlsStatus.Main;
            UpdateFunc += mUISlidePage.Update;
        // The first callback handles going to the shop; the second receives the panel's touch
        // events.
        mUIGirlsStatus.Open(mGirlsList.ToArray(), girl_idx, delegate() { 
          mIsBusy = false; 
          if( OnCloseGirlsStatus!=null ) { OnCloseGirlsStatus(); OnCloseGirlsStatus = null; }
          if( OnGotoShop!=null ) { OnGotoShop(); }
        }, delegate(MainMenu.TEv tev) { 
          mIsBusy = false; 
          if( OnCloseGirlsStatus!=null ) { OnCloseGirlsStatus(); OnCloseGirlsStatus = null; }

          // Return removes the panel update and reports the end; any other event goes to OnTEv,
          // and Main stays in the chain.
          if( tev.TouchLayer == "ReturnButton" ) {//戻るボタンならば
            UpdateFunc -= mUIGirlsStatus.Main;//一覧パネルのアップデートを解除して…
            if( OnEnd!=null ) { OnEnd(); OnEnd = null; }//パネル表示解除

          } else {
            if(OnTEv!=null) { OnTEv(tev); }
          }
        });
      } else {
        // An empty or planet slot does not open the panel: it plays a tap sound, falls back to
        // swipe-only and reports the end.
        Dalrenex.Utility.PlayTapSe("Se/sysse0004");
        UpdateFunc = mUISlidePage.Update;
              if( OnEnd!=null ) { OnEnd(); OnEnd = null; }
      }
    }

    //予備枠をドラッグ中ならば予備枠レイヤーを吐き出す
    bool IsReserveDrag { get {
      return mDragHexNo == FRIEND_IDX;
    } }
    
    AeLayer dragLayer { get {
        // Row-1 slot layer, or the reserve layer when mDragHexNo is FRIEND_IDX.
        return IsReserveDrag ? (AeLayer)mReserveLayer : (AeLayer)mUISlidePage.mAe[1][ mHexPosLayerName[mDragHexNo] ];
    } }

    UIHex dragHex { 
        get { return IsReserveDrag ? mUIHexReserve : mUIHexs[1][ mDragHexNo ]; }
      // The setter lets a drop write the swapped slot object back into row 1 or the reserve.
      set { if( IsReserveDrag ) { mUIHexReserve = value; } else { mUIHexs[1][ mDragHexNo ] = value; } }
    }
  }
}
