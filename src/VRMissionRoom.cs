/*
 * Hosts the VR mission sub-scenes as components on this room's GameObject and swaps them on
 * request. ResourceLoad builds the shared CommonData with this room's scene change methods, and
 * when its server read ends adds VRMissionTop. UpdateMain runs GameFunc, then, while IsActive, the
 * sub-scene's Disp. A sub-scene change destroys the current component and waits until it reads as
 * null. It then clears the loaders and memory, adds the next type, and waits for loader and API
 * idle before Init.
 */
using System;
using UnityEngine;
using Dalrenex;
using LitJson;

public class VRMissionRoom : BaseRoom
{
	// メンバ定義 ----------------------------
	private System.Action GameFunc;
	private System.Type mNextSubSceneType;
	private IVRMission mSubScene;
	private IVRMission.CommonData mData;

	// メソッド ------------------------------
	protected override void Init()
	{
	}

	protected override void Quit()
	{
	}

	public override void UpdateEnd()
	{
	}

	public override void ReturnEnd()
	{
	}

	public override void ResourceLoad()
	{
		mData 				= new IVRMission.CommonData();
		// Sub-scenes reach scene and sub-scene changes through these delegates.
		mData.SceneChange	= SceneChange;
		mData.SubSceneChange= SubSceneChange;
		
        MainMenu.Load( MainMenu.TYPE.TOP,   "Ae/Menu_Top", "Atlas/Menu_Top" );
        MainMenu.Load( MainMenu.TYPE.MAIN,  "Ae/Menu_Side", "Atlas/Menu_Side" );
		
		// リペアをかける
		for ( int i = 0; i < UserData.Root.TeamListMax; i ++ )
		{						
			UserData.Teams[ i ].ArenaFullRepair();
		}
	
		// BP取得
		UserData.BattlePoint.ServerRead();
		
		// リスト筒抜け用データ
		mData.ServerRead( () =>
		{
			// ここまできたら準備完了
	        SetActive( true );
	        mSubScene = gameObject.AddComponent<VRMissionTop>();
	        mSubScene.Set( mData );
		} );
		
		GameFunc = null;
	}

	public override void ResourceDelete()
	{
		if( mData != null )
		{
			mData.Dispose();
			mData = null;
		}
		// Leaving for either shop makes CCC open at CCCTop next.
		if( ChangeScene == "Shop" || ChangeScene == "StarBadgeShop" )
		{
			CCC.NextRoom = CCC.ROOM.CCCTop;
		}
	}

	public override void DispStart()
	{
		IsActive = true;
		mSubScene.Init();
		MainMenu.TEvParam( "ReturnButton", false, false, false );
		MainMenu.TEvParam( "CccButton", true, true, true );
	}

	public override void DispEnd()
	{
		IsActive = false;
		MainMenu.TEvParam( "ReturnButton", false, false, false );
		MainMenu.TEvParam( "CccButton", true, false, true );
	}

	public override void UpdateStart()
	{
		GameFunc = mSubScene.Game;
	}

	protected override void UpdateMain()
	{
		if ( GameFunc != null ) GameFunc();
		if ( IsActive ) mSubScene.Disp();
	}

	private void Game_Init()
	{
		if ( !BaseLoader.IsBusy && !BaseAPI.IsBusy )
		{
			IsActive = true;
			mSubScene.Init();
	        GameFunc = mSubScene.Game;
	    }
	}

	private void Game_SubSceneChange()
	{
	    // Unity destroys components at the end of the frame, so this polls until the old one reads
	    // as null before adding the next.
	    if ( mSubScene == null )
	    {
	        BaseLoader.ClearAll( true );
	        Garrimex.Graphic.Clear();
	        Garrimex.Memory.Clear();
	        mSubScene = (IVRMission)gameObject.AddComponent( mNextSubSceneType );
			mSubScene.Set( mData );
			GameFunc = Game_Init;
	    }
	}

	private void Game_SceneChange()
	{
	    if ( mSubScene == null )
	    {
	        SetActive( false );
	        GameFunc = null;
	    }
	}

	private void SubSceneChange( Type nextSubSceneType )
	{
	    IsActive = false;
		mNextSubSceneType = nextSubSceneType;
	    Destroy( mSubScene );
		GameFunc = Game_SubSceneChange;
	}

	private void SceneChange( string nextScene )
	{
		GameFunc = null;
		
		// battle以外に行く場合は編成のステータスを戻す（リペア効果が消えてしまうため）
		if ( nextScene != "VRBattleBase" )
		{
			for ( int i = 0; i < UserData.Root.TeamListMax; i ++ )
			{
				var idx = i;
				UserData.Teams[ idx ].ServerRead();
			}
		}

		// Teardown is queued after the team reads. CCC opens its CCCTop room, and any other scene
		// uses room -1.
		BaseAPI.AddQueue(() =>
		{
		    IsActive = false;
			Destroy( mSubScene );
			GameFunc = Game_SceneChange;

			if ( nextScene == "CCC" )
			{
				ChangeRoom = (int)CCC.ROOM.CCCTop;
				ChangeScene = "CCC";
			}
			else
			{
				ChangeRoom = -1;
				ChangeScene = nextScene;
			}
		});
	}
}
