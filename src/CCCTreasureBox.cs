/*
 * A room that only toggles its own activation and resets the change targets at update start and
 * end. Its display and resource hooks do nothing, and its three static entry points have empty
 * bodies.
 */
using UnityEngine;
using System;
using Garrimex;

public class CCCTreasureBox : BaseRoom {

	//==============================================================
	// 初期化・終了処理
	//==============================================================

	protected override void Init() {}

	protected override void Quit() {}

	//==============================================================
	// メインループ：表示なしstatic処理
	//==============================================================
	protected override void UpdateMain() {
	}

	//==============================================================
	// イベント処理：リソースロード
	//==============================================================
	public override void ResourceLoad() {
	}

	//==============================================================
	// イベント処理：リソースデリート
	//==============================================================
	public override void ResourceDelete() {
	}

	//==============================================================
	// イベント処理：DisplayStart
	//==============================================================
	public override void DispStart() {
	}

	//==============================================================
	// イベント処理：DisplayStop
	//==============================================================
	public override void DispEnd() {
		// Leaving the display deactivates the object and stops updates.
		SetActive (false);
		IsActive = false;
	}

	//==============================================================
	// イベント処理：更新スタート
	//==============================================================
	public override void UpdateStart() {
		// Activation happens at update start rather than in DispStart, and the change targets are
		// cleared so that no stale room or scene switch carries over.
		SetActive (true);
		IsActive = true;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	//==============================================================
	// イベント処理：更新エンド
	//==============================================================
	public override void UpdateEnd() {
		SetActive (false);
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	/// <summary>
	/// This method and the two after it have empty bodies, so calling them has no effect, and any
	/// callback passed to Get is never called.
	/// </summary>
	public static void CountDownMain() {
	}

	public static void Check() {
	}

	public static void Get(System.Action cb = null) {
	}
}
