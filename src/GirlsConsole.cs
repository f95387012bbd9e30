/*
 * Base for battle consoles. Load marks the console busy and schedules the subclass Init as a task,
 * and InitEnd clears both. The remaining setters do nothing unless overridden.
 */
using Garrimex;
using UnityEngine;

public abstract class GirlsConsole : MonoBehaviour {
  public enum VISIBLE {
    NONE,
    BTN_ONLY,
    OPTION_BTN,
    ALL,
  }

  public bool IsBusy { get; private set; }
  Task mInitTask;

  protected abstract void Init();

  protected virtual void OnDestroy() {
    InitEnd();
  }


  public virtual void Load(TeamData ally, TeamData enemy, bool isBoss) {
    IsBusy = true;
    mInitTask = new Task(Init, Priority.USER_SCENE_MAIN);
  }

  /// <summary>
  /// Called by subclasses when setup finishes, and also on destroy. It can be repeated because the
  /// task is null-checked.
  /// </summary>
  protected void InitEnd() {
    IsBusy = false;
    if (mInitTask != null) {
      mInitTask.Clear();
      mInitTask = null;
    }
  }
  //メソッド (Method)
  public virtual void SetTime(float time){}
  public virtual void SetItemDrop(int rarity) { }
  //=== シンクロ関連メソッド ===//

  //シンクロ率ゲージセッタ
  public virtual void SetSpGauge(float gauge) { }
}
