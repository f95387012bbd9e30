/// <summary>
/// Armory room. It lists the owned arms and opens a detail view when an arms cell is tapped or
/// long-tapped.
/// </summary>
public class Armory : BaseRoom
{
    private STATE mState;

    /// <summary>
    /// Set by ReturnEnd and read and cleared once by the current state's update.
    /// </summary>
    private bool mTapReturn;

    private CommonListArms mArmsList;

    private ArmsStatus mArmsStatus;

    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    public override void ResourceLoad()
    {
        mArmsList = new CommonListArms();
        mArmsStatus = new ArmsStatus();
        mArmsStatus.Load();
    }

    public override void ResourceDelete()
    {
        if (mArmsList != null)
        {
            mArmsList.Destroy();
            mArmsList = null;
        }
        if (mArmsStatus != null)
        {
            mArmsStatus.Delete();
            mArmsStatus = null;
        }
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
    }

    public override void DispStart()
    {
        SetActive(true);
        MainMenu.TEvParam("FactoryButton", "Factory", 0, true, true, true);
        MainMenu.TEvParam("ReturnButton", true, true, true);
        Loader.AePlayer.Clear();
        mArmsList.Init("ArmsList");
        mArmsList.SetVisibleBottun(CommonListArms.BUTTON.DECIDE, false);
        mArmsList.SetVisibleBottun(CommonListArms.BUTTON.CANCEL, false);
        mArmsList.SetHintText(OriginData.SysTexts["HINT_ARMORY_LIST"]);
        mState = STATE.SELECT;
        mArmsList.Play();
        mArmsStatus.Init();
    }

    public override void DispEnd()
    {
        SetActive(false);
        MainMenu.TEvParam("ReturnButton", false, false, false);
        mArmsList.Stop();
        mArmsStatus.DispOff();
    }

    public void Disp()
    {
        if (gameObject.activeSelf)
        {
            mArmsList.Disp();
            mArmsStatus.Disp();
        }
    }

    protected override void UpdateMain()
    {
        if (IsActive)
        {
            switch (mState)
            {
                case STATE.SELECT:
                    UpdateSelect();
                    break;

                case STATE.DETAIL:
                    UpdateDetail();
                    break;
            }
            Disp();
        }
    }

    public override void UpdateStart()
    {
        IsActive = true;
        ChangeRoom = -1;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
    }

    public override void ReturnEnd()
    {
        mTapReturn = true;
    }

    private void UpdateSelect()
    {
        mArmsList.Main();
        if (mTapReturn)
        {
            mTapReturn = false;
            mArmsList.Stop();
            // 0 is Factory.ROOM.TOP.
            ChangeRoom = 0;
            IsActive = false;
        }
        else if (mArmsList.TapArms() != null || mArmsList.LongTapArms() != null)
        {
            // A tap and a long tap open the same detail view; only the list matters here.
            CommonListArms.ArmsCell _cell = mArmsList.TapArms() ?? mArmsList.LongTapArms();
            mArmsStatus.Arms = mArmsList.GetArmsArray();
            mArmsStatus.Index = _cell.Index;
            mArmsStatus.ArmsLoadAsync(_cell.Arms.AID, null);
            mArmsStatus.DispOn();
            mArmsList.Stop();
            mState = STATE.DETAIL;
        }
    }

    private void UpdateDetail()
    {
        mArmsStatus.Main();
        // Return is ignored while the detail view is sliding. The flag stays set and is handled
        // once the slide stops.
        if ((!mArmsStatus.IsSlide) && mTapReturn)
        {
            mTapReturn = false;
            mArmsStatus.DispOff();
            // Locks changed in the detail view show on the rebuilt list.
            if (mArmsStatus.LockArms.Count > 0)
            {
                mArmsList.ResetList();
            }
            mArmsList.Play();
            mState = STATE.SELECT;
        }
    }

    private enum STATE
    {
        SELECT,
        DETAIL,
        Length
    }
}
