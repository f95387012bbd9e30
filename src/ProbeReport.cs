using Garrimex;
/// <summary>
/// 探索報告
/// </summary>
public class ProbeReport : BaseRoom
{
    UIProbeReport mUIProbeReport;


    /// <summary>
    /// 継承先用初期化処理
    /// </summary>
    override protected void Init()
    {

    }

    /// <summary>
    /// 終了処理
    /// </summary>
    override protected void Quit()
    {

    }

    /// <summary>
    /// Aeリソース読み込み
    /// </summary>
    public override void ResourceLoad()
    {
        // Loads only once; a second ResourceLoad before ResourceDelete keeps the existing UI.
        if (mUIProbeReport == null)
        {
            mUIProbeReport = new UIProbeReport();
            mUIProbeReport.Load();
        }
    }

    /// <summary>
    /// Aeリソース開放
    /// </summary>
    public override void ResourceDelete()
    {
        if (mUIProbeReport != null)
        {
            mUIProbeReport.Delete();
            mUIProbeReport = null;
        }
    }

    /// <summary>
    /// 描画を開始する
    /// </summary>
    override public void DispStart()
    {
        IsActive = true;
        ChangeRoom = -1;

        mUIProbeReport.Init(null);
        // OnEnd is set on every DispStart; ChangeRoom 0 hands control back to home.
        mUIProbeReport.OnEnd = () => {
            ChangeRoom = 0;
        };
        MainMenu.Enable = false;
    }

    /// <summary>
    /// 描画を止める
    /// </summary>
    override public void DispEnd()
    {
        IsActive = false;
    }

    /// <summary>
    /// 更新処理初期化
    /// </summary>
    override public void UpdateStart()
    {

    }

    /// <summary>
    /// ゲームメインループ
    /// </summary>
    override protected void UpdateMain()
    {
        if (IsActive)
        {
            mUIProbeReport.Game();
            mUIProbeReport.Disp();
        }
    }

    /// <summary>
    /// 更新処理停止
    /// </summary>
    override public void UpdateEnd()
    {

    }

    /// <summary>
    /// 戻る時の終了処理
    /// </summary>
    override public void ReturnEnd()
    {

    }
}
