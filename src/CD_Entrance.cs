/*
 * Plays the entrance screen of the CosmicDraft scene with two AE players that are loaded
 * asynchronously from one atlas. ResourceLoad fills the slots through callbacks, and DispStart
 * then plays both players and attaches the HOLDCP player to the TOP player under the key "HoldCp".
 * UpdateMain draws only TOP, while the object is active. DispStart reads both slots, so it must
 * run only after both loads have finished. DispEnd stops the players, and ResourceDelete releases
 * them.
 */
using UnityEngine;

public class CD_Entrance : BaseRoom
{
	//--------------------------------------------------------
	// [AE]
	private enum AEDATA
	{
		TOP=0,
		HOLDCP,
		MAX,
	}
	//--------------------------------------------------------
	public CD_Entrance()
	{
	}

	protected override void Init()
	{
	}
	protected override void Quit()
	{
	}
	//-----------------
	// メインループ
	//-----------------
	protected override void UpdateMain()
	{
		if (gameObject.activeSelf)
		{
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            // Ae描画
            mAe[(int)AEDATA.TOP].Disp();
		}
	}
	//-------------
	// リソースのロード
	//-------------
	public override void ResourceLoad()
	{
		// The slots start null and are filled only when each CreateAsync callback runs, so they
		// stay null until loading completes.
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
		for (int i = 0; i < mAe.Length; i++)
		{
			mAe[i] = null;
		}
		Loader.AePlayer.CreateAsync("Ae/CosmicDraftTop", "Atlas/CosmicDraft", (Garrimex.AePlayer ap) =>
		{
			// AE
			mAe[(int)AEDATA.TOP] = ap;
			return;
		});
		Loader.AePlayer.CreateAsync("Ae/CosmicDraftHoldCp", "Atlas/CosmicDraft", (Garrimex.AePlayer ap) =>
		{
			// AE
			mAe[(int)AEDATA.HOLDCP] = ap;
			return;
		});
	}
	//-------------
	// リソースの解放
	//-------------
	public override void ResourceDelete()
	{

		// The null checks let this run after a partial load, or twice in a row.
		if (mAe != null)
		{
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
	}
	//-----------------
	// アナウンスされたルーム初期化＋UI表示開始
	//-----------------
	public override void DispStart()
	{
        // AE 起動
        mAe[(int)AEDATA.TOP].Play();
        // HOLDCP is attached to TOP under the key "HoldCp"; UpdateMain never draws HOLDCP by
        // itself.
        mAe[(int)AEDATA.TOP]["HoldCp"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.HOLDCP]);
        mAe[(int)AEDATA.HOLDCP].Play();
		

		SetActive(true);
	}
	//-----------------
	// ルームUI解放＋アナウンスされたルームを解放
	//-----------------
	public override void DispEnd()
	{
		SetActive(false);

        // AE 停止
        mAe[(int)AEDATA.TOP].Stop();
        mAe[(int)AEDATA.HOLDCP].Stop();
    }
	//-----------------
	// このルームの処理開始。
	//-----------------
	public override void UpdateStart()
	{
		IsActive = true;
		// A ChangeRoom value of -1 maps to CosmicDraft.ROOM.NONE, which tells the scene that no
		// room change has been requested.
		ChangeRoom = -1;
	}
	//-----------------
	// このルームの処理終了。
	//-----------------
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}
}
