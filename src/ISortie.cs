using UnityEngine;

/// <summary>
/// 作戦抽象クラス. 
/// </summary>
public abstract class ISortie : MonoBehaviour
{
    /// <summary>
    /// The sortie.
    /// </summary>
    protected Sortie mSortie;

    /// <summary>
    /// 初期化 
    /// </summary>
    public abstract void Init();
    /// <summary>
    /// 描画. 
    /// </summary>
    public abstract void Disp();
    /// <summary>
    /// ゲーム. 
    /// </summary>
    public abstract void Game();
    /// <summary>
    /// 死亡のために呼び出されます  この MonoBehaviour.
    /// </summary>
    protected abstract void OnDestroy();

    /// <summary>
    /// 開始. 
    /// </summary>
    protected virtual void Start()
    {
        // The Sortie is expected on the same GameObject; subclasses that override Start must call
        // base.Start.
        mSortie = GetComponent<Sortie>();
    }

    /// <summary>
    /// ロード. 
    /// </summary>
    public virtual bool Load()
    {
        // By default nothing is waited on. An override returns true while it still needs one more
        // loading pass.
        return false;
    }
}
