/// <summary>
/// Scene with no per-frame work; destroying it calls BaseLoader.ClearAll(true).
/// </summary>
public class ScriptCanvas : Garrimex.BaseScene
{
    void Start()
    {
    }

    public override void OnDestroy()
    {
        BaseLoader.ClearAll(true);

        base.OnDestroy();
    }

    public override void UpdateMain()
    {
    }
}
