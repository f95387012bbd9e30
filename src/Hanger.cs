/// <summary>
/// Hangar screen: it lists held robots and opens a detail view for the one picked. A two-value
/// state chooses the handler. SELECT updates the list, and a tap or long tap on a cell hands the
/// list and index to GearStatus and switches to DETAIL. DETAIL updates GearStatus, and the return
/// button goes back to SELECT. Return is delivered through ReturnEnd as the one-shot mTapReturn
/// flag. Whichever handler acts on it clears it; from SELECT it leaves the room with ChangeRoom 0.
/// </summary>
public class Hanger : BaseRoom
{
    /// <summary>
    /// Chooses which handler UpdateMain runs. DispStart resets it to SELECT each time the screen is
    /// shown.
    /// </summary>
    private STATE mState;

    /// <summary>
    /// Set by ReturnEnd and cleared only by the handler that acts on it. A press during DETAIL
    /// while the view is sliding therefore stays pending.
    /// </summary>
    private bool mTapReturn;

    private CommonListGG mGGList;

    private GearStatus mGearStatus;

    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    public override void ResourceLoad()
    {
        mGGList = new CommonListGG();
        mGearStatus = new GearStatus();
        // GearStatus starts loading here, but its Init waits until DispStart.
        mGearStatus.Load();
    }

    public override void ResourceDelete()
    {
        if (mGGList != null)
        {
            mGGList.Destroy();
        }
        if (mGearStatus != null)
        {
            mGearStatus.Delete();
            mGearStatus = null;
        }
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
        Loader.Model.Clear(true);
        Loader.Motion.Clear(true);
    }

    public override void DispStart()
    {
        SetActive(true);
        MainMenu.TEvParam("FactoryButton", "Factory", 0, true, true, true);
        MainMenu.TEvParam("ReturnButton", true, true, true);
        Loader.AePlayer.Clear();
        mGGList.Init("RobotsList");
        mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
        mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
        mGGList.SetHintText(OriginData.SysTexts["HINT_HANGER_LIST"]);
        // Every time the screen is shown it opens on the list, even if DETAIL was active when it
        // was last hidden.
        mState = STATE.SELECT;
        mGGList.Play();
        mGearStatus.Init();
        if (UserData.Teams[0].Unit[0].Robot != null)
        {
            mGearStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
        }
    }

    public override void DispEnd()
    {
        SetActive(false);
        MainMenu.TEvParam("ReturnButton", false, false, false);
        mGGList.Stop();
        mGearStatus.DispOff();
    }

    public void Disp()
    {
        if (gameObject.activeSelf)
        {
            mGGList.Disp();
            mGearStatus.Disp();
        }
    }

    protected override void UpdateMain()
    {
        if (IsActive)
        {
            // Both the state handlers and Disp sit inside this check, so an inactive hangar
            // neither updates nor draws.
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
        // The list is updated before its tap queries, so taps from this frame are seen.
        mGGList.Main();
        if (mTapReturn)
        {
            mTapReturn = false;
            mGGList.Stop();
            ChangeRoom = 0;
            IsActive = false;
        }
        else if (mGGList.TapGG() != null)
        {
            CommonListGG.GGCell _cell = mGGList.TapGG();
            // GearStatus receives the whole list and the picked cell's index, then loads that
            // robot by RID. The list is stopped while the detail view is shown.
            mGearStatus.Robot = mGGList.GetGGArray();
            mGearStatus.Index = _cell.Index;
            mGearStatus.RobotLoadAsync(_cell.Robot.RID, null);
            mGearStatus.DispOn();
            mGGList.Stop();
            mState = STATE.DETAIL;
        }
        else if (mGGList.LongTapGG() != null)
        {
            // A long tap follows the same path as a plain tap, so both open the detail view.
            CommonListGG.GGCell _cell2 = mGGList.LongTapGG();
            mGearStatus.Robot = mGGList.GetGGArray();
            mGearStatus.Index = _cell2.Index;
            mGearStatus.RobotLoadAsync(_cell2.Robot.RID, null);
            mGearStatus.DispOn();
            mGGList.Stop();
            mState = STATE.DETAIL;
        }
    }

    private void UpdateDetail()
    {
        mGearStatus.Main();
        // Return is ignored while GearStatus reports IsSlide. The flag stays set and takes effect
        // on the first frame after the slide ends.
        if ((!mGearStatus.IsSlide) && mTapReturn)
        {
            mTapReturn = false;
            mGearStatus.DispOff();
            mGGList.Play();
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
