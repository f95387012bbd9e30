/*
 * Runs GirlsRevival over the held girls that are dead. ResourceLoad builds the list and the
 * revival object, DispStart opens it, and UpdateMain drives and draws it each frame. Once it
 * closes, the room goes to the CCC scene if the returned list is empty. Otherwise it records the
 * dead GIDs and the team's top girl on ReturnEarth and moves to room 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReturnEarthCheck : BaseRoom
{
	private GirlsRevival mGirlsRevival;
	private List<HoldGirl> mDeadGirl;

	protected override void Init()
	{
	}

	protected override void Quit()
	{
	}

	protected override void UpdateMain()
	{
		if(IsActive)
		{
			mGirlsRevival.Update();
			if(!mGirlsRevival.IsOpen)
			{
				// The list is read back from GirlsRevival after it closes, rather than reusing the
				// one loaded in ResourceLoad.
				mDeadGirl = mGirlsRevival.DeadGirls;
				if(mDeadGirl.Count == 0)
				{
					ChangeScene = "CCC";
				}
				else
				{
					ChangeRoom = 6;
					List<string> gids = new List<string>();
					for(int i = 0; i < mDeadGirl.Count; i++)
					{
						gids.Add(mDeadGirl[i].GID);
					}
					ReturnEarth.GirlsGID = gids;
					ReturnEarth.FlagShipGID = UserData.Teams.GetTopGirl().GID;
				}
				// Clearing IsActive means the transition is requested only once.
				IsActive = false;
			}
		}
		
		// Drawing continues after IsActive is cleared, for as long as the revival object exists.
		if(mGirlsRevival != null)
		{
			mGirlsRevival.Disp();
		}
	}

	public override void ResourceLoad()
	{
		mDeadGirl = UserData.Girls.GetHoldGirl((HoldGirl a) => { return a.IsDead; });

		mGirlsRevival = new GirlsRevival();
		mGirlsRevival.Load(mDeadGirl);
	}
	
	public override void ResourceDelete()
	{
		if(mDeadGirl != null)
		{
			mDeadGirl.Clear();
			mDeadGirl = null;
		}

		if(mGirlsRevival != null)
		{
			mGirlsRevival.Delete();
			mGirlsRevival = null;
		}
	}

	public override void DispStart()
	{
		MainMenu.Enable = false;
		mGirlsRevival.Init();
		mGirlsRevival.Open();
	}
	
	public override void DispEnd()
	{
		SetActive(false);
		IsActive = false;
	}
	
	public override void UpdateStart()
	{
		SetActive(true);
		IsActive = true;
		// Resets any pending transition so a value left from an earlier run does not fire.
		ChangeRoom = -1;
		ChangeScene = null;
	}
	
	public override void UpdateEnd()
	{
		SetActive(false);
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
	}
}
