/*
 * Shows the reserved friend, UserData.Reserve, in the shared friend detail panel; tapping the
 * partner frame leaves for another room. ResourceLoad requests the panel and its atlas, along with
 * server reads of girls, robots and arms. UpdateMain then waits for the loader twice: before
 * filling the panel through FriendUtility.SetFriendStatus, and again before playing it.
 * UpdateStart resets the state, so each entry refills the panel.
 */
using UnityEngine;
using Garrimex;

///////////////////////////////////////////////////////////////
/// @brief 予約フレンド表示
///////////////////////////////////////////////////////////////
public class FriendReserve : BaseRoom
{
	///////////////////////////////////////////////////////////
	/// @name 状態
	///////////////////////////////////////////////////////////
	//@{
	private enum State
	{
		/// <summary>
		/// The states run in order, each waiting for BaseLoader; STATUS_MAIN handles input and
		/// draws the panel.
		/// </summary>
		STATUS_START	,	//!< ステータス 開始
		STATUS_SET		,	//!< ステータスのデータをセット
		STATUS_MAIN		,	//!< ステータス 稼働中
	}
	//@}

	///////////////////////////////////////////////////////////
	/// @name メンバ変数
	///////////////////////////////////////////////////////////
	//@{
	private State		state_;		//!< 状態
	//!< ステータス
	private Garrimex.AePlayer	ae_status_;
	private Garrimex.Atlas	atlas_;
	//@}


	override protected void Init()
	{
	}
	override protected void Quit()
	{
	}

	///////////////////////////////////////////////////////////
	/// @brief 更新メイン
	///////////////////////////////////////////////////////////
	override protected void UpdateMain()
	{
		if (!IsActive) { return; }
		switch (state_) {
		case State.STATUS_START:
			// Waits for the panel, the atlas and the server reads queued in ResourceLoad.
			if (BaseLoader.IsBusy) { break; }	//!< ローダーが止まるまで待つ
			state_ = State.STATUS_SET;
			// The state moves on before the call, and STATUS_SET waits on the loader again before
			// playing the panel.
			FriendUtility.SetFriendStatus(ae_status_, atlas_, UserData.Reserve);
			break;
		case State.STATUS_SET:
			if (BaseLoader.IsBusy) { break; }	//!< ローダーが止まるまで待つ
			ae_status_.Play();
			state_ = State.STATUS_MAIN;
			break;
		case State.STATUS_MAIN:
			// The panel is drawn only in STATUS_MAIN, after it has been filled and played.
			if (ae_status_["PartnerFrame1"].Tap) {
				SePlayer.Play("Se/sysse0002");
				ChangeRoom = 5;
				IsActive = false;
			}
			ae_status_.Disp();
			break;
		}
	}

	///////////////////////////////////////////////////////////
	/// @brief リソースロード
	///////////////////////////////////////////////////////////
	override public void ResourceLoad()
	{
		//-------------------------------------------------------
		// 表示物
		//-------------------------------------------------------
		//!< ステータス
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendDetail", "Atlas/SubMenu/Friend", (ae)=> { ae_status_ = ae; });
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Friend", (atlas)=>	{ atlas_ = atlas; }, false, false);

		// サーバ
		UserData.Girls.ServerReadAll(false);
		UserData.Robots.ServerReadAll(false);
		UserData.Arms.ServerReadAll(false);
	}
	
	///////////////////////////////////////////////////////////
	/// @brief リソース破棄
	///////////////////////////////////////////////////////////
	override public void ResourceDelete()
	{
		//!< ae破棄
		if (ae_status_ != null) {
			ae_status_.Delete();
			ae_status_ = null;
		}
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 表示開始処理
	///////////////////////////////////////////////////////////
	override public void DispStart()
	{
		//!< 隠すレイヤー
		string[] hideLayers = { "RequestBtn", "ApprovalBtn", "DenialBtn", "FriendReleaseBtn", "LvFont", "LastLoginTimeFont", "BgBlack" };
		// Hides the request, approval, denial and release buttons, along with the font and black
		// background layers.
		foreach (var hl in hideLayers) {
			ae_status_[hl].Visible = false;
		}
		
		SetActive(true);
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 表示終了処理
	///////////////////////////////////////////////////////////
	override public void DispEnd()
	{
		SetActive(false);
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 更新開始処理
	///////////////////////////////////////////////////////////
	override public void UpdateStart()
	{
		IsActive		= true;
		ChangeRoom		= -1;
		ChangeScene		= null;
		// Resetting to STATUS_START refills the panel on every entry.
		state_			= State.STATUS_START;
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 更新終了処理
	///////////////////////////////////////////////////////////
	override public void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom	= -1;
		ChangeScene	= null;
	}

	///////////////////////////////////////////////////////////
	/// @brief 戻りアクションがあった
	///////////////////////////////////////////////////////////
	override public void ReturnEnd()
	{
		// Unlike FriendList, this leaves at once, without waiting for the loader.
		IsActive = false;
		ChangeRoom	= 0;
		ChangeScene = null;
	}
}
