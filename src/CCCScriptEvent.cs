/*
 * Room that plays a script event and disables the menu while it is shown. Once the script ends, it
 * asks to go back to the top room.
 */
using UnityEngine;

/// <summary>
/// スクリプトイベント再生ルーム
/// </summary>
public class CCCScriptEvent : BaseRoom {
	protected override void Init () {
	}
	protected override void Quit () {
	}


	protected override void UpdateMain () {
		if (this.IsActive) {
			//スクリプトが終了したらCCCトップへ
			if ( ScriptManager.IsEnd ) {
				ChangeScene = "CCC";
				// 0 is CCCTop. CCC's MAIN checks ChangeRoom before IsChangeScene, so this returns
				// to the top room without reloading the scene.
				ChangeRoom = 0;
			}
		}
	}

	public override void ResourceLoad() {
	}
	public override void ResourceDelete() {
	}

	public override void DispStart() {
		// メニュー操作を受け付けない
		MainMenu.Enable = false;
	}
	public override void DispEnd() {
		this.SetActive(false);
		this.IsActive = false;
	}

	public override void UpdateStart() {
		this.SetActive(true);
		this.IsActive = true;
		ChangeRoom = -1;
		ChangeScene = null;
	}
	public override void UpdateEnd() {
		this.SetActive(false);
		this.IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
	}
}
