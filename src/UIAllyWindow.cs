/*
 * Manages the ally unit windows and their touch input. Load and Init both walk the active units in
 * the same order, so window k stays paired across the two calls; Init passes each window's Ae to a
 * callback under that packed index. UpdateArmsReserve turns a vertical flick into a special-arms
 * reservation on one window at a time, a tap into a main-arms hold toggle, and a tap on the
 * special areas into an unreserve. CheckLongTapWindow reports a window that is held long.
 * mSpWindow, mSpDetailWindow and IsSPAction are shared between these calls.
 */
using UnityEngine;

public class UIAllyWindow
{
	TeamData mTeam;
	BattleCommonUI.BattleTeamWin mSpDetailWindow = null;
	BattleCommonUI.BattleTeamWin mLongTapWindow = null;
	
	public BattleCommonUI.BattleTeamWin mSpWindow{ get; private set; }
	public bool IsSPAction{ get; set; }
	/// <summary>
	/// Packed by active unit, so an index here is not a unit slot.
	/// </summary>
	public BattleCommonUI.BattleTeamWin[] mWindow = new BattleCommonUI.BattleTeamWin[6];

	public UIAllyWindow()
	{
	}
	
	public void Load(TeamData team)
	{
		mTeam = team;
		for(int i=0,idx=0 ; i < mTeam.Unit.Length ; i++)
		{
			if( mTeam.Unit[i].IsActive( false ) == false )
			{
				continue;
			}

			// The matching ally battle entry for this slot, or null if none is found.
			GirlsUnit girls = GameCalc.UnitEntry.Find(a => a.Force == FORCE.ALLY && a.UnitNo == i);
			mWindow[idx] = new BattleCommonUI.BattleTeamWin(mTeam.Unit[i], girls);
			mWindow[idx].Load();
			idx++;
		}
	}
	
	/// <summary>
	/// 明示的なデータリリース
	/// </summary>
	public void Delete()
	{
		if( mWindow != null )
		{
			for( int i = 0; i < mWindow.Length; i++ )
			{
				if(mWindow[i] != null)
				{
					mWindow[i].Delete();
					mWindow[i] = null;
				}
			}
			
			mWindow = null;
		}
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init(System.Action<int, Garrimex.AePlayer> cb, BattleCommonUI.DamageAeList dmg = null)
	{
		int k=0;
		for(int i=0 ; i < mTeam.Unit.Length ; i++)
		{
			if( mTeam.Unit[i].IsActive( false ) == false )
			{
				continue;
			}

			// k lines up with Load's idx only because both loops apply the same IsActive(false)
			// filter.
			mWindow[k].Init();
			mWindow[k].DamageList = dmg;

			if( cb != null ){
				cb(k, mWindow[k].Ae);
			}

			k++;
		}
	}
	
	/// <summary>
	/// 制御 with下画面の処理
	/// </summary>
	public void UpdateArmsReserve()
	{
		// 破棄済みチェック
		if( mSpWindow != null && mSpWindow.IsBreak )
		{
			// A broken window can no longer hold the reservation, so it is released and the SP
			// action flag cleared.
			mSpWindow = null;
			IsSPAction = false;
		}
		
		if( mSpDetailWindow != null )
		{
			// While the detail window's hex is still pressed, all input is ignored, so the finger
			// lifting from a long tap is not read as a tap or flick.
			if( mSpDetailWindow.Ae["GirlsHex"].Push )
			{
				// まだ押されているので反応させない
				return;
			}
			else
			{
				mSpDetailWindow = null;
			}
		}
		
		foreach( var win in mWindow )
		{
			if( win == null )
			{
				continue;
			}
			
			if( win.IsBreak )
			{
				continue;
			}
			
			if( win.Ae["GirlsHex"].Flick )
			{
				var deltaX = Garrimex.Touch.X(0) - Garrimex.Touch.StartX(0);
				var deltaY = Garrimex.Touch.Y(0) - Garrimex.Touch.StartY(0);
				
				// A vertical-dominant flick with positive Y delta; example: dx=3, dy=10 gives
				// 100>9 and 10>0, so it counts.
				if( deltaY * deltaY > deltaX * deltaX && deltaY > 0 )
				{
					if( mSpWindow == null )
					{
						mSpWindow = win;
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.NORM_TO_SP );
						// Each break limits a frame to one window's action.
						break;
					}
					else if( mSpWindow != win)
					{
						// Switching reservations: the old window is returned to normal before the
						// new one enters SP mode.
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.SP_TO_NORMAL );
						mSpWindow = win;
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.NORM_TO_SP );
						break;
					}
				}
			}
			else
			{
				if(win.Tap)
				{
					win.IsMainArmsHold = !win.IsMainArmsHold;
					break;
				}
				else if( mSpWindow == win )
				{
					// Tapping either special area of the reserved window cancels the reservation.
					if( win.Ae["TeamBaseP5_1"].Tap || win.Ae["SpecialBase"].Tap )
					{
						SPUnreserving();
						break;
					}
				}
			}
		}
		
		// In ONCE mode the reservation drops by itself once the reserved window's animation
		// reaches its end frame during an SP action.
		if( IsSPAction && UserData.Option.SPRepeat == UserOption.SPRESERVATION.ONCE )
		{
			if(mSpWindow != null && mSpWindow.Ae.EndFrame)
			{
				SPUnreserving();
			}
		}
	}

	/// <summary>
	/// 制御 with下画面の処理
	/// </summary>
	public BattleCommonUI.BattleTeamWin CheckLongTapWindow()
	{
		// Two phases over successive calls: first remember a pressed window, then return it once
		// LongTap fires; releasing first forgets it.
		if(mLongTapWindow == null)
		{
			foreach( var win in mWindow )
			{
				if( win == null )
				{
					continue;
				}
				
				if( win.IsBreak )
				{
					continue;
				}
				
				if( win.Ae["GirlsHex"].Push )
				{
					mLongTapWindow = win;
					break;
				}
			}
		}
		else
		{
			if(mLongTapWindow.Ae["GirlsHex"].Push)
			{
				if(mLongTapWindow.Ae["GirlsHex"].LongTap)
				{
					var window = mLongTapWindow;
					mLongTapWindow = null;
					return window;
				}
			}
			else
			{
				mLongTapWindow = null;
			}
		}
		
		return null;
	}

	public void SetSpDetailWindow(BattleCommonUI.BattleTeamWin win)
	{
		mSpDetailWindow = win;
	}
	
	/// <summary>
	/// Tutorial version: only the flick-to-reserve step, with no tap handling and no IsSPAction
	/// change.
	/// </summary>
	public void UpdateTutorial_SpArms()
	{
		// 破棄済みチェック
		if( mSpWindow != null && mSpWindow.IsBreak )
		{
			mSpWindow = null;
		}
		
		foreach( var win in mWindow )
		{
			if( win == null )
			{
				continue;
			}
			
			if( win.IsBreak )
			{
				continue;
			}
			
			if( win.Ae["GirlsHex"].Flick )
			{
				var deltaX = Garrimex.Touch.X(0) - Garrimex.Touch.StartX(0);
				var deltaY = Garrimex.Touch.Y(0) - Garrimex.Touch.StartY(0);
				
				if( deltaY * deltaY > deltaX * deltaX && deltaY > 0 )
				{
					if( mSpWindow == null )
					{
						mSpWindow = win;
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.NORM_TO_SP );
						break;
					}
					else if( mSpWindow != win)
					{
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.SP_TO_NORMAL );
						mSpWindow = win;
						mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.NORM_TO_SP );
						break;
					}
				}
			}
		}
	}

	public void SPUnreserving()
	{
		// Requires a reserved window; callers call it only when mSpWindow is set.
		mSpWindow.ChangeMode( BattleCommonUI.BattleTeamWin.Mode.SP_TO_NORMAL );
		mSpWindow = null;
		IsSPAction = false;
	}
}
