using Garrimex;


/// <summary>
/// Sub-scenes are components on the same object as VRBattleBase.
/// </summary>
public abstract class IVRBattle : ISubScene
{
    /// <summary>
    /// 親
    /// </summary>
    protected VRBattleBase mBase { get; private set; }


    /// <summary>
    /// 準備完了
    /// </summary>
    public bool IsReady { get; protected set; }


    /// <summary>
    /// 起動
    /// </summary>
    protected override void Start()
    {
        mBase = GetComponent<VRBattleBase>();
        // Ready is raised in Start, so the base waits at least until the component has started.
        IsReady = true;
    }
}
