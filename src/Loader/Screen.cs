/*
 * Drives a single load-screen display and a separate progress gauge, both drawn on the LOADER
 * layer by Task callbacks. Create builds the one instance and every static wrapper forwards to it,
 * so the wrappers need Create to have run and OnDestroy not to have run. The display has a tips
 * mode and a plain screen mode, each with a background player that is built on demand and deleted
 * on stop. The gauge has its own task for the instance's lifetime and either follows
 * BaseLoader.Progress in link mode or shows whatever Progress callers set.
 */
using System;
using UnityEngine;
using Garrimex;

namespace Loader{
  //========================================
  //ロード画面クラス
  //========================================
  public class Screen {
    //ロード箇所を管理
    private enum MODE {
      NONE,
      TIPS,
      SCREEN,
    }

    //定数
    private const float WAIT_MIN=0.5f;

    //静的変数
    private static Screen instance_=null;

    //静的プロパティ
    public static float Progress{get; set;}
    public static string Infomation{get; set;}
    public static bool IsBusy{get; private set;}    //処理中チェック
    public static bool IsWait{get; private set;}    //WAITチェック
    public static bool IsLink{get; private set;}    //ロードバーリンクモード
    /// <summary>
    /// Setting Bg deletes the player it replaces. Stop deletes this same slot, so a player assigned
    /// here lasts only until the next stop.
    /// </summary>
    public static Garrimex.AePlayer Bg{
      get{return instance_.aeplayer_[0];}
      set{
        if(instance_.aeplayer_[0]!=null) {
          instance_.aeplayer_[0].Delete();
          instance_.aeplayer_[0]=null;
        }
        instance_.aeplayer_[0]=value;
      }
    }

    //インスタンス変数
    private MODE mode_;
    private Garrimex.Atlas atlas_;
    private Garrimex.AePlayer[] aeplayer_;
    private Task task_;
    private Task gauge_task_;
    private float wait_;
    private bool gauge_on_;
    private float gauge_wait_;
    private bool progress_active_;
    private AeLayerGauge gauge_layer_;

    //コンストラクタ
    private Screen() {
      //初期化
      IsBusy=false;
      IsWait=false;
      //レイヤーを登録
      Graphic.CreateLayer(Layer.LOADER,91,CameraClearFlags.Nothing,true);
atlas_=Atlas.CreateDirect("PkgAtlas/LoadScreen",false,true);
      //列挙体AEDATAにて登録したキャラクターを読み込み
      aeplayer_=new Garrimex.AePlayer[(int)AEDATA.MAX];
      // The SCREEN slot starts null, so Play builds the background player only when a display
      // begins.
      aeplayer_[(int)AEDATA.SCREEN]=null;
      AeBinary.CreateDirect("PkgAe/LoadScreen",false);
      aeplayer_[(int)AEDATA.TIPS]=AePlayer.CreateDirect("PkgAe/LoadTips","PkgAtlas/LoadScreen");
      aeplayer_[(int)AEDATA.GAUGE]=AePlayer.CreateDirect("PkgAe/LoadGauge","PkgAtlas/LoadScreen");
      // The gauge player's "Gauge" layer is replaced with an AeLayerGauge, so UpdateProgress can
      // drive its fill through Rate.
      gauge_layer_=new AeLayerGauge(atlas_["Gauge"]);
      aeplayer_[(int)AEDATA.GAUGE]["Gauge"]=gauge_layer_;
      gauge_layer_.Direction=1;
      //データ類の削除
      AeBinary.Clear(true);
      //ゲージ作成
      gauge_task_=new Task(UpdateProgress,Priority.SYSTEM_LOADER_GAUGE);
      gauge_on_=false;
      progress_active_=false;
    }

    public static void OnTips(string text) {
      Infomation=text;
      instance_.DispOn(MODE.TIPS);
    }

    public static void ChangeTips(string text) {
      Infomation=text;
      instance_.DispChange(MODE.TIPS);
    }

    public static void OnScreen() { 
      instance_.DispOn(MODE.SCREEN);
    }

    public static void ChangeScreen(Garrimex.AePlayer ae=null) {
      instance_.DispChange(MODE.SCREEN,ae);
    }

    public static void Off() { 
      instance_.DispOff();
    }

    //----------------------------------------
    //デバイスとリソースの作成
    //オブジェクト毎に１回呼び出す事
    //----------------------------------------
    public static void Create() {
      if(instance_==null){
        instance_=new Screen();
      }
      //プロパティ初期化
      Progress=0;
      Infomation=string.Empty;
    }

    //----------------------------------------
    //デバイスとリソースの削除
    //OnDestroy時に呼び出す事
    //----------------------------------------
    public static void OnDestroy() {
      if(instance_!=null) {
        instance_.Delete();
        instance_=null;
      }
    }

    //----------------------------------------
    //ゲージ処理
    //----------------------------------------
    public static void GaugeOn(bool link=true, float x=0, float y=0){
      instance_.GaugeDispOn(link,x,y);
    }

    public static void GaugeOff(){
      instance_.GaugeDispOff();
    }

    //----------------------------------------
    //削除
    //----------------------------------------
    private void Delete() {
      GaugeDispOff();
      DispOff();
      if(gauge_task_!=null) {
        gauge_task_.Clear();
        gauge_task_=null;
      }
      //プレイヤー類の削除
      if(aeplayer_!=null) {
        for(int i=0; i<(int)AEDATA.MAX; ++i) {
          if(aeplayer_[i]!=null) {
            aeplayer_[i].Delete();
            aeplayer_[i]=null;
          }
        }
        aeplayer_=null;
      }
      //アトラスの削除
      if(atlas_!=null){
        atlas_.Delete();
        atlas_=null;
      }
    }

    //----------------------------------------
    //再生開始
    //----------------------------------------
    private void Play(string name=null) {
      IsBusy=true;
      switch(mode_) {
      case MODE.TIPS:
        {
          // Index 0 is the SCREEN slot and 1 the TIPS slot of AEDATA. The background is built from
          // the LoadScreen binary only when Bg has not supplied one.
          if(aeplayer_[0]==null) {
            aeplayer_[0]=Garrimex.AePlayer.Create(AeBinary.Create("PkgAe/LoadScreen",true),atlas_,false);
          }
          aeplayer_[0].Play();
          // Infomation must be set before this runs, as OnTips and ChangeTips do, because the text
          // is copied into the player only at start.
          aeplayer_[1]["TipsPos"].String=Infomation;                //必要なデータを差し込む
          aeplayer_[1].Play();                            //再生
        }
        break;
      case MODE.SCREEN:
        {
          if(aeplayer_[0]==null) {
            aeplayer_[0]=Garrimex.AePlayer.Create(AeBinary.Create("PkgAe/LoadScreen",true),atlas_,false);
          }
          aeplayer_[0].Play();
        }
        break;
      }
      // The task and its minimum wait start only when no task exists. Stop clears task_, so a mode
      // change restarts the 0.5 second wait.
      if(task_==null){
        wait_=WAIT_MIN;
        task_=new Task(UpdateScreen,Priority.SYSTEM_LOADER);
      }
    }

    //----------------------------------------
    //再生終了
    //----------------------------------------
    private void Stop() {
      IsBusy=false;
      if(this.task_!=null) {
        this.task_.Clear();
        this.task_=null;
      }

      if(aeplayer_[1]!=null) aeplayer_[1].Stop();
      //プレイヤー関連の削除
      if(aeplayer_[0]!=null) {
        aeplayer_[0].Stop();
        aeplayer_[0].Delete();
        aeplayer_[0]=null;
      }
    }

    //----------------------------------------
    //表示状態変更
    //----------------------------------------
    private void DispOn(MODE mode, string name=null) {
      // A call for the mode already shown does nothing. A different mode while showing switches
      // content through DispChange.
      if(mode_==MODE.NONE) {
        mode_=mode;
        Play(name);
      }else if(mode_!=mode) {
        //ローディング中はコンテンツ変更
        DispChange(mode,null,name);
      }
    }

    private void DispOff() {
      if(mode_!=MODE.NONE) {
        Stop();
        mode_=MODE.NONE;
        IsWait=false;
      }
    }

    //----------------------------------------
    //ローディング中　表示状態変更(アイコンのみ対応、BG差し込み可)
    //----------------------------------------
    private void DispChange(MODE mode, Garrimex.AePlayer ae=null, string name=null){
      // Stop deletes the current background first, so an ae passed in becomes the new background
      // and Play keeps it instead of building a default.
      if(mode_!=MODE.NONE) {
        Stop();
      }
      mode_=mode;
      // 背景差し込み
      if(ae!=null){
        Bg=ae;
      }
 
      Play(name);
    }

    //----------------------------------------
    //ロード画面更新・描画処理
    //----------------------------------------
    private void UpdateScreen() {
      //Wait解除チェック
      if(wait_>0) {
        // IsWait stays true for WAIT_MIN seconds after a display starts, counted down by frame
        // time; after that, wait_ is pinned at 0.
        wait_-=Time.deltaTime;
        IsWait=true;
      }else{
        wait_=0;
        IsWait=false;
      }
      //プレイヤー切り替えと描画
      Graphic.SetLayer(Garrimex.Layer.LOADER);
      switch(mode_){
      case MODE.TIPS:
        if(aeplayer_[0]!=null) aeplayer_[0].Disp();
        aeplayer_[1].Disp();
        break;
      case MODE.SCREEN:
        if(aeplayer_[0]!=null) aeplayer_[0].Disp();
        break;
      }
      Graphic.SetLayer(Garrimex.Layer.MAIN);
    }

    //----------------------------------------
    //ロードゲージ更新・描画処理
    //----------------------------------------
    private void GaugeDispOn(bool link, float x, float y) {
      // Repeated calls while the gauge is on are ignored, so position and link mode stay fixed
      // until GaugeOff.
      if(gauge_on_==false) {
        IsLink=link;
        gauge_on_=true;
        progress_active_=false;
        Progress=0.0f;
        aeplayer_[(int)AEDATA.GAUGE].X=x;
        aeplayer_[(int)AEDATA.GAUGE].Y=y;
        aeplayer_[(int)AEDATA.GAUGE].Play();
      }
    }

    private void GaugeDispOff() {
      if(gauge_on_==true) {
        // If the screen is still showing, the gauge can stop as soon as the screen goes off.
        // Otherwise it keeps drawing for another 0.5 seconds.
        if(IsBusy==true) {
          gauge_wait_=0;
        }else{
          gauge_wait_=0.5f;
        }
        gauge_on_=false;
        // Marking progress active lets a linked gauge jump to 1.0 as soon as BaseLoader is idle,
        // without first having to see it busy.
        progress_active_=true;
      }
    }

    private void UpdateProgress() {
      if(gauge_on_==false) {
        // After GaugeOff the gauge keeps drawing until both conditions hold. Once its player is
        // inactive, the update returns without drawing.
        if(aeplayer_[(int)AEDATA.GAUGE].Active) {
          if(IsBusy==false&&gauge_wait_<=0) {
            aeplayer_[(int)AEDATA.GAUGE].Stop();
          }
        }else{
          return;
        }
      }
      // In link mode, Progress follows BaseLoader.Progress only after BaseLoader has been seen
      // busy. After that, the first idle frame sets 1.0 and leaves link mode.
      if(IsLink==true) {
        if(progress_active_==true) {
          if(BaseLoader.IsBusy==true) {
            Progress=BaseLoader.Progress;
          }else{
            Progress=1.0f;
            IsLink=false;
          }
        }else{
          if(BaseLoader.IsBusy==true) {
            progress_active_=true;
            Progress=BaseLoader.Progress;
          }
        }
      }
      if(gauge_wait_>0) gauge_wait_-=Time.deltaTime;
      Graphic.SetLayer(Garrimex.Layer.LOADER);
      gauge_layer_.Rate=Progress;
      DrawGauge();
      aeplayer_[(int)AEDATA.GAUGE].Disp();
      Graphic.SetLayer(Garrimex.Layer.MAIN);
    }

    private int[] number_buf_=new int[3];

    //0〜99の範囲で正常に動作する
    //それ以上は未対応
    private void DrawGauge() {
      // Progress is truncated to a whole percentage, for example 0.475 gives 47. Each slot of
      // number_buf_ is offset by 10 into the atlas to pick its sprite.
      int num=(int)(Progress*100);
      Number.Analysis(num,ref number_buf_);
      aeplayer_[(int)AEDATA.GAUGE][10].Texture=atlas_[10+number_buf_[2]];
      aeplayer_[(int)AEDATA.GAUGE][9].Texture=atlas_[10+number_buf_[1]];
      aeplayer_[(int)AEDATA.GAUGE][8].Texture=atlas_[10+number_buf_[0]];
    }

    enum AEDATA {       //aeplayer_の番号を区別する
      SCREEN,
      TIPS,
      GAUGE,
      MAX
    };
  }
}
