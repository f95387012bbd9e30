/*
 * Spawns item-box drop effects. Each one is pushed forward for a second with slowing speed, then
 * hidden when its animation ends. A static list tracks the spawned boxes so that VisibleOff can
 * hide all of them. A static last angle keeps consecutive drops apart in direction.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテム詰め合わせ箱演出クラス
/// </summary>
public class ItemBox : MonoBehaviour {
  // 投げるベクトル
  const float MOVE_SPEED = 0.1f;

  /// <summary>
  /// 投げる時間
  /// </summary>
  const float MOVE_TIME = 1.0f;

  /// <summary>
  /// 最小回転角
  /// </summary>
  const float MIN_ROT = 60.0f;

  /// <summary>
  /// アニメーター
  /// </summary>
  private Animator mAnimator;

  /// <summary>
  /// 投げる残り時間
  /// </summary>
  private float mTimer;

  /// <summary>
  /// 前回ドロップ方向
  /// </summary>
  private static float mLastDropRot = 0.0f;

  /// <summary>
  /// ドロップオブジェクト管理リスト
  /// </summary>
  private static List<GameObject> mDropObjs = new List<GameObject>();

  /// <summary>
  /// ドロップ演出全体を非表示にする
  /// </summary>
  public static void VisibleOff() {
    if (mDropObjs == null) { return; }
    foreach (var obj in mDropObjs) {
      if (obj == null) { continue; }
      obj.SetActive(false);
    }
  }

  /// <summary>
  /// 演出生成
  /// </summary>
  public static void Create(GameObject parent, int rarity) {

    GameObject obj = ResourceManager.Create("Model/Effect/ItemBox" + rarity);

    obj.transform.position = parent.transform.position;

    if (mDropObjs == null) { mDropObjs = new List<GameObject>(); }
    mDropObjs.Add(obj);

    ItemBox box = obj.AddComponent<ItemBox>();
    box.Init();
  }

  // Use this for initialization
  public void Init() {

    mTimer = MOVE_TIME;

    // アニメーター
    mAnimator = gameObject.transform.GetComponentInChildren<Animator>();

    // The yaw is drawn from 0 to 300 degrees and pushed away from the previous drop when the two
    // are within 60. For example, a last angle of 100 and a draw of 130 gives 190. A draw of 80
    // gives 20.
    float rot = UnityEngine.Random.Range(0.0f, 300.0f);
    if (Mathf.Abs(rot - mLastDropRot) < MIN_ROT) {
      if (rot < mLastDropRot) {
        rot -= MIN_ROT;
      }
      else {
        rot += MIN_ROT;
      }
    }
    mLastDropRot = rot;
    gameObject.transform.rotation = Quaternion.AngleAxis(rot, Battle.WorldUp);
  }

  // 破棄された場合
  void OnDestroy() {
    mAnimator = null;

    // ドロップオブジェクト管理をクリアする
    if (mDropObjs != null) {
      // Destroying any box empties and nulls the shared list. Create rebuilds it on the next
      // spawn, and VisibleOff returns early while it is null.
      mDropObjs.Clear();
      mDropObjs = null;
    }
  }

  void Update() {
    // 時間が止まってる場合は処理をしない
    if (Time.timeScale == 0.0f) {
      return;
    }

    mTimer -= Time.deltaTime;
    // The step scales with the remaining fraction of time. At 0.5 seconds left, the box moves 0.05
    // units along forward each frame, and the speed reaches zero as the time runs out.
    if (mTimer > 0.0f) {
      // 宙を移動
      gameObject.transform.localPosition += gameObject.transform.forward * MOVE_SPEED * (mTimer / MOVE_TIME);

    }

    // Hides the box once layer 0 of the animator has finished one pass.
    if (mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
      // 非表示
      gameObject.SetActive(false);
    }
  }
}
