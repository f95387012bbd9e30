/// <summary>
/// Factory top menu: it shows one animation, turns a repair marker on or off from server repair
/// data, and each frame turns a tap on a named tap area into a ChangeRoom code. ResourceLoad starts
/// an async animation load and queues a repair-state request. Both finish later, filling mAe[0] and
/// possibly setting mRepairEnd, so DispStart shows whatever mRepairEnd holds when it runs; if the
/// reply has not arrived, that is false. UpdateStart and UpdateEnd reset ChangeRoom to -1 and
/// switch IsActive. Handling any tap clears IsActive, so only one choice is taken until UpdateStart
/// runs again.
/// </summary>
public class FactoryTop : BaseRoom
{
    /// <summary>
    /// Static, so the value lasts past this instance and any code can read it. It becomes true when
    /// an owned row reports repair state 1, and it is reset to false on each load.
    /// </summary>
    public static bool mRepairEnd;

    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    public override void ResourceLoad()
    {
        // The array has one slot, matching AE.Length for the single TOP entry. The slot stays null
        // until the async callback fills it.
        mAe = new Garrimex.AePlayer[1];
        Loader.AePlayer.CreateAsync("Ae/Factory/FactoryTop", "Atlas/Factory/Top", delegate (Garrimex.AePlayer ae)
        {
            mAe[0] = ae;
        });
        mRepairEnd = false;
        // The check is queued, and its callback may set the flag after this method has returned.
        CheckRepairEnd();
    }

    private void CheckRepairEnd()
    {
        mRepairEnd = false;
        // The dock count is read when the request is queued, not when the reply arrives.
        int _haveDock = UserData.Root.RepairDockMax;
        BaseAPI.AddQueue(delegate
        {
            WebAPI.Robot.get_repair_state(delegate
            {
                // The row index j is compared with the dock count, not a dock-number field. With
                // RepairDockMax 2 and four rows, only rows 0 and 1 can set the flag.
                for (int j = 0; j < BaseAPI.Length; j++)
                {
                    if ((j < _haveDock) && (BaseAPI.getInt(j, BaseAPI.DATA.REPAIR_STATE) == 1))
                    {
                        // Nothing in the loop sets the flag back to false, so one matching row is
                        // enough.
                        mRepairEnd = true;
                    }
                }
            }, null);
        });
    }

    public override void ResourceDelete()
    {
        if (mAe != null)
        {
            // Each loaded player is deleted and its slot cleared before the array and the loader
            // caches are dropped. The null checks let this run even if a load never finished.
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
    }

    public override void DispStart()
    {
        SetActive(true);
        // The factory button is set up first, and then the repair flag is pushed to it.
        MainMenu.TEvParam("FactoryButton", "Factory", 0, false, false, true);
        MainMenu.TEvPush("FactoryButton", mRepairEnd);
        mAe[(int)AE.TOP].Play();
        // All three marker layers follow the same flag, so they always appear or hide together.
        mAe[(int)AE.TOP]["RepairMarkRing"].Visible = mRepairEnd;
        mAe[(int)AE.TOP]["RepairMark"].Visible = mRepairEnd;
        mAe[(int)AE.TOP]["RepairMarkFont"].Visible = mRepairEnd;
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
    }

    public override void DispEnd()
    {
        SetActive(false);
        mAe[(int)AE.TOP].Stop();
    }

    private void Disp()
    {
        // Nothing is drawn while the GameObject is inactive.
        if (gameObject.activeSelf)
        {
            mAe[(int)AE.TOP].Disp();
        }
    }

    protected override void UpdateMain()
    {
        if (IsActive)
        {
            // An else-if chain, so at most one tap area is handled per frame, in the order written
            // here.
            if (mAe[(int)AE.TOP]["MergeBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                IsActive = false;
                ChangeRoom = 1;
            }
            else if (mAe[(int)AE.TOP]["RankUpBtnTapArea1"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 2;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["RepairBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 3;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["ScrapBtnTapArea1"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 4;
                // All three scrap tap areas use room code 4. They differ only in the
                // FactoryScrap.sCategory value set before leaving: GG, ARMS or MAT.
                FactoryScrap.sCategory = FactoryScrap.CATEGORY.GG;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["HangarBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 5;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["BuildBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 6;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["RankUpBtnTapArea2"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 7;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["ScrapBtnTapArea3"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 4;
                FactoryScrap.sCategory = FactoryScrap.CATEGORY.ARMS;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["ArmoryBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 8;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["ScrapBtnTapArea2"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 4;
                FactoryScrap.sCategory = FactoryScrap.CATEGORY.MAT;
                IsActive = false;
            }
            else if (mAe[(int)AE.TOP]["WarehouseBtnTapArea"].Tap)
            {
                TouchEffect.Se = "Se/sysse0002";
                ChangeRoom = 9;
                IsActive = false;
            }
        }
        // Drawing happens every frame, whether or not input is being accepted.
        Disp();
    }

    public override void UpdateStart()
    {
        IsActive = true;
        // -1 marks that no tap has picked a room yet. A tap replaces it with a code from 1 to 9.
        ChangeRoom = -1;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
    }

    public override void ReturnEnd()
    {
    }

    private enum AE
    {
        TOP,
        Length
    }
}
