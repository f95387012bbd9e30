/*
 * Shows the materials won from a draw as icon cells in a top animation and leaves for room 5 when
 * OK is tapped. ResourceLoad starts async loads of the top animation, the shared atlas, the cell
 * binary and one icon atlas per prize. DispStart then fetches these with Create calls and builds
 * one cell per prize. Each cell gets an icon, a rank star and a new mark before it is embedded in
 * the top animation.
 */
using UnityEngine;

/* ------------------------------------------------------------------------- *
 * ガチャ結果（素材）
 * ------------------------------------------------------------------------- */
public class GachaResultMaterial : BaseRoom
{
	// 外部セット
	public static Gacha.ROOM NextRoom;

	// Variable
	private STATE mState;
	
	// セル
	private Garrimex.AePlayer[] mCell = null;

	// 獲得品一覧
	public static CommonListEvent.EventPrize[] GetResult = null;
	
	//! 初期化
	protected override void Init()
	{
	}
	
	//! 破棄
	protected override void Quit()
	{
	}

	//! 更新メイン
	protected override void UpdateMain()
	{
		// 入力チェック
		if (IsActive)
		{
			// OKボタン
			if (mAe[(int)AE.TOP]["OkBtn"].Tap)
			{
				TouchEffect.Se = "Se/sysse0002";
				// Room 5 is also where GachaTop goes from its Material banner.
				ChangeRoom = 5;
				IsActive = false;
			}
		}
		
		// 描画
		if (gameObject.activeSelf)
		{
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			mAe[(int)AE.TOP].Disp();
		}
	}

	//! リソースロード
	public override void ResourceLoad()
	{
		// ロード
		mAe = new Garrimex.AePlayer[1];
		Loader.AePlayer.CreateAsync("Ae/GachaResult_Material", "Atlas/GachaResult", (Garrimex.AePlayer ap) =>
		{
			mAe[(int)AE.TOP] = ap;
		});

		// リソース共有
		Loader.Atlas.CreateAsync("Atlas/GachaResult", null, true, true);
		Loader.AeBinary.CreateAsync("Ae/GachaResult_MaterialTop", null, true);
		// Unlike DispStart, there is no null check here, so GetResult must be set before
		// ResourceLoad runs.
		foreach (CommonListEvent.EventPrize prize in GetResult)
		{
			Loader.Atlas.CreateAsync(OriginData.MaterialToIconPath(prize.Material.MID), null, true, true);
		}
	}

	//! リソースデリート
	public override void ResourceDelete()
	{
		// 削除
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
		if (mCell != null)
		{
			for (int i = 0; i < mCell.Length; i++)
			{
				if (mCell[i] != null)
				{
					mCell[i].Delete();
					mCell[i] = null;
				}
			}
			mCell = null;
		}
	}
	
	//! ルーム開始
	public override void DispStart()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, true, true);

		mAe[(int)AE.TOP].Play();

		byte[] cell = Loader.AeBinary.Create("Ae/GachaResult_MaterialTop", true);
		Garrimex.Atlas atlas = Loader.Atlas.CreateAsync("Atlas/GachaResult", null, true, true);

		if (GetResult != null)
		{
			// Cells are rebuilt on each DispStart and sized to GetResult; ResourceDelete deletes
			// them and sets the array to null.
			mCell = new Garrimex.AePlayer[GetResult.Length];
			for (int i = 0; i < mCell.Length; i++)
			{
				mCell[i] = Garrimex.AePlayer.Create(cell, atlas);
				mCell[i]["ItemIcon"] = Loader.Atlas.Create(OriginData.ItemToIconPath(GetResult[i].Material.MID), true, true)[0];
				// The star sprite name is built from the material's rank, so rank 3 selects
				// "RankStar3".
				mCell[i]["RankStar"] = atlas["RankStar" + ((int)OriginData.Materials[GetResult[i].Material.MID].Rank).ToString()];
				mCell[i]["New"].Visible = GetResult[i].IsNew;
				mCell[i].Play();

				// Layer names are 1-based without padding: index 0 fills MaterialTop1 and index 11
				// fills MaterialTop12.
				mAe[(int)AE.TOP]["MaterialTop" + (i + 1).ToString()] = new Garrimex.AeLayerAe(mCell[i]);
			}
		}

		// 稼動
		SetActive(true);
		Garrimex.Fade.In(0.5f);
	}

	//! ルーム終了
	public override void DispEnd()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, false, true);

		mAe[(int)AE.TOP].Stop();
		SetActive(false);
	}
	
	//! 更新ルーム開始
	public override void UpdateStart()
	{
		IsActive = true;
		ChangeRoom = -1;
	}

	//! 更新ルーム終了
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	private enum AE
	{
		TOP = 0,
		MAX
	};

	enum STATE
	{
		NONE = 0,
		IDLE
	};
}
