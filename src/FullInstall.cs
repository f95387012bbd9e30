/*
 * Runs a full asset install before the title scene, showing a looping loading movie, a progress
 * gauge and a done/total counter. UpdateMain drives AssetManager.FullInstall every frame and steps
 * a state machine from fade-in through the install to fade-out, then loads Title.
 */
using Garrimex;

public class FullInstall : BaseScene {

  private enum State {
    START,
    FADE_IN,
    DISP,
    CHECK,
    FADE_OUT,
    END,
    NONE,
  }

  private State state_;
  private AssetManager.FullInstall full_install_;
  private MoviePlayer movie_;
  private AePlayer ae_;

  //============================
  //Start
  void Start() {
    //強制スリープを解除する.
    UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
    // Screen sleep is disabled above and restored to the system setting in OnDestroy.
    full_install_ = new AssetManager.FullInstall();
  }
  public override void OnDestroy() {
    if (movie_ != null) {
      movie_.Delete();
      movie_ = null;
    }

    if (ae_ != null) {
      ae_.Delete();
      ae_ = null;
    }

    full_install_.OnDestroy();

    //強制スリープを有効にする.
    UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.SystemSetting;
    base.OnDestroy();
  }

  //============================
  //Update
  public override void UpdateMain() {
    full_install_.Update();
    // The movie is drawn first each frame, so the counter drawn on the FRONT layer lands over it.
    if (movie_ != null && movie_.IsActive) {
      Graphic.SetLayer(Layer.MAIN);
      movie_.Disp(0, 0, 1920, 1080);
    }

    // The loop lets one state hand over to the next within the same frame; only waiting states
    // return.
    for (; ; ) {
      switch (state_) {
      case State.START:
        //次のシーンのムービーをロードする.
        movie_ = MoviePlayer.Create("Movie/NowLoading", true, true, "NowLoading.mp4", 1f);
        //メッセージウインドウ.
        Loader.Screen.GaugeOn(false, 800f, -400f);
        Loader.Screen.Progress = 0f;
        //読み込み数を表示.
        ae_ = Loader.AePlayer.CreateDirect("PkgAe/LoadNum", null);
        //フェードイン開始.
        Fade.In(0.5f);
        state_ = State.FADE_IN;
        break;
      case State.FADE_IN:
        if (Fade.Check())
          return;
        state_ = State.CHECK;
        break;
      case State.CHECK:
        if (BaseLoader.IsBusy)
          return;
        // The install starts only after the loader has finished the movie and counter animation.
        full_install_.Start();
        ae_.Play();
        state_ = State.DISP;
        break;
      case State.DISP:
        //読み込み数を表示.
        if (full_install_ != null && ae_ != null) {
          Graphic.SetLayer(Layer.FRONT);
          // Shows completed over total, for example "3/10".
          ae_["LoadText"].String = full_install_.Now.ToString() + "/" + full_install_.Max.ToString();
          ae_.Disp();
        }
        Loader.Screen.Progress = full_install_.Progress;
        if (full_install_.Active)
          return;
        //フェードアウト開始.
        Fade.Out(0.5f);
        state_ = State.FADE_OUT;
        break;
      case State.FADE_OUT:
        if (Fade.Check())
          return;
        movie_.Stop();
        Loader.Screen.Off();
        state_ = State.END;
        break;
      case State.END:
        state_ = State.NONE;
        //次のシーンをロードする.
        SceneManager.LoadScene("Title");
        // State NONE makes any further frames return at once.
        return;
      case State.NONE:
        return;
      }
    }
  }

}
