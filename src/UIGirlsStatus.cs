/*
 * Holds one GirlsStatus screen: Load creates it, while Init and Delete pass through to it. Open
 * fills it with a girl list and index and shows it. Main forwards main-menu taps to the caller's
 * handler only while the screen is active and not sliding.
 */
using UnityEngine;
using LitJson;

public class UIGirlsStatus
{
    private GirlsStatus mGirlsStatus;

    public void Load()
	{
        mGirlsStatus = new GirlsStatus();
        mGirlsStatus.Load();
    }
    public void Init()
    {
        mGirlsStatus.Init();
    }
    public void Delete()
    {
        if (mGirlsStatus != null)
        {
            mGirlsStatus.Delete();
            mGirlsStatus = null;
        }
    }

    /// <summary>
    /// idx must be a valid index into girls. That girl's load starts asynchronously with a null
    /// callback.
    /// </summary>
    public void Open( HoldGirl[] girls, int idx, System.Action jumpToStarBadgeShop, System.Action<MainMenu.TEv> onMainMenuTap )
	{
		mGirlsStatus.Girls = girls;
		mGirlsStatus.Index = idx;
		mGirlsStatus.GirlLoadAsync( girls[idx].GID, null );
		mGirlsStatus.DispOn();
		mGirlsStatus.JumpToStarBadgeShop = jumpToStarBadgeShop;
		OnMainMenuTap = onMainMenuTap;
	}

    private System.Action<MainMenu.TEv> OnMainMenuTap;

    public void Main()
	{
		// The screen is updated every frame, even when inactive; the menu checks come after it.
		mGirlsStatus.Main();
		if (!mGirlsStatus.IsActive)
		{
			return;
		}

		// メニュー操作が有効
		if (mGirlsStatus.IsSlide)
		{
			return;
		}

		MainMenu.TEv ev = MainMenu.Tap();
		if (ev != null)
		{
			// The return button hides the screen, and the event still goes on to OnMainMenuTap.
			if (ev.TouchLayer == "ReturnButton")
			{
				mGirlsStatus.DispOff();
			}

			if (OnMainMenuTap != null)
				OnMainMenuTap( ev );
		}
	}

	public void Disp()
	{
		if (mGirlsStatus.IsActive)
		{
			mGirlsStatus.Disp();
		}
	}
}
