/*
 * Runs the gacha top menu. It fetches banner paths from the server, fills four banner slots
 * (observation, event, star badge, material), then plays the menu and routes taps to shop scenes
 * or other gacha rooms. ResourceLoad queues two API calls: one sets mObserve, and the other fills
 * mBannerPath. Slots with no server path get a default atlas and are marked loaded in its
 * callback, while the other slots stay unloaded. DispStart picks INIT or LOAD_BANNER from the
 * mBannerLoad flags, and UpdateMain loads the remaining banners one at a time by alternating
 * LOAD_BANNER and WAIT_BANNER before INIT plays the menu.
 */
using UnityEngine;

/* ------------------------------------------------------------------------- *
 * ガチャトップ
 * ------------------------------------------------------------------------- */
public class GachaTop : BaseRoom
{
	// Variable
	private STATE mState;

	[SerializeField]
	private Gacha mGacha;

	/// <summary>
	/// Indexed by BannarPos: this picks the default banner entry for each slot, and bunnerLayerName
	/// gives the layer that receives the slot's image.
	/// </summary>
	private readonly string[] defaultBannerID = new string[] {
		"DB_OBSERVE",
		"DB_EVENT",
		"DB_GACHA",
		"DB_MATERIAL",
	};

	private readonly string[] bunnerLayerName = new string[] {
		"Observation",
		"Event",
		"StarBadge",
		"Material",
	};

	private bool mObserve;

	/// <summary>
	/// Set only when the server returns a real event banner path; the Event button is ignored while
	/// this is false.
	/// </summary>
	private bool mCanEntryEventGacha;	//! イベントガチャ挑戦可否

	private BannerTextureManager mBunnerManager;
	private string[] mBannerPath;
	private bool[] mBannerLoad;
	private int mLoadBanner;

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
			switch (mState)
			{
				case STATE.LOAD_BANNER:
					// Only the first unloaded slot is requested, so banners load one at a time.
					for (int i = 0; i < (int)BannarPos.MAX; i++)
					{
						if (!mBannerLoad[i])
						{
							mLoadBanner = i;
							mBunnerManager.LoadAsync(mBannerPath[mLoadBanner]);
							mState = STATE.WAIT_BANNER;
							break;
						}
					}
					// The slot just requested is still unflagged, so this moves to INIT only when
					// no slot needed loading.
					if (CheckCompleteLoadBanner())
					{
						mState = STATE.INIT;
					}
					break;
				case STATE.WAIT_BANNER:
					// The state stays in WAIT_BANNER while GetAsync returns null. Once a texture
					// arrives, the slot is flagged and the next unloaded slot is requested, or
					// INIT follows.
					Garrimex.Atlas.Texture tex = mBunnerManager.GetAsync();
					if (tex != null)
					{
						mBannerLoad[mLoadBanner] = true;
						mAe[(int)AE.TOP][bunnerLayerName[mLoadBanner]].Texture = tex;
						mState = CheckCompleteLoadBanner() ? STATE.INIT : STATE.LOAD_BANNER;
					}
					break;
				case STATE.INIT:
					mAe[(int)AE.TOP].Play();
					mAe[(int)AE.TOP]["Observation_Push1"].Visible = mObserve;
					mAe[(int)AE.TOP]["Observation_Push2"].Visible = mObserve;
					SetActive(true);
					// DispStart forces the connecting icon on while banners load, and it is
					// released here once the menu starts.
					ConnectingIcon.ForcePlay = false;
					mState = STATE.IDLE;
					break;
			case STATE.IDLE:
				// ボタン処理
				if (mAe[(int)AE.TOP]["ItemShopBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					// The shop buttons change the scene and set UseLoader on mGacha, while the
					// banner buttons change room and clear IsActive.
					ChangeScene = "Shop";
					mGacha.UseLoader = true;
				}
				else if(mAe[(int)AE.TOP]["StarBadgeShopBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					ChangeScene = "StarBadgeShop";
					mGacha.UseLoader = true;
				}
				else if (mAe[(int)AE.TOP]["Observation"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					ChangeRoom = 1;
					IsActive = false;
				}
				else if (mAe[(int)AE.TOP]["Event"].Tap && mCanEntryEventGacha)
				{
					TouchEffect.Se = "Se/sysse0002";
					ChangeRoom = 7;
					IsActive = false;
				}
				else if (mAe[(int)AE.TOP]["StarBadge"].Tap)
				{
					// The tab position is reset to 0 before entering room 3.
					GachaTopGG.TabPos = 0;
					TouchEffect.Se = "Se/sysse0002";
					ChangeRoom = 3;
					IsActive = false;
				}
				else if (mAe[(int)AE.TOP]["Material"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					ChangeRoom = 5;
					IsActive = false;
				}
				break;
			}
		}
		
		// 描画
		if (gameObject.activeSelf)
		{
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			mAe[(int)AE.TOP].Disp();
		}
	}

	private enum AE
	{
		TOP = 0,
		MAX
	};

	//! リソースロード
	public override void ResourceLoad()
	{
		// ロード
		mAe = new Garrimex.AePlayer[1];

		// リソース共有
		Loader.Atlas.CreateAsync("Atlas/GachaTop", null, true, true);
		Loader.AePlayer.CreateAsync("Ae/GachaTop", "Atlas/GachaTop", (Garrimex.AePlayer ap) =>
		{
			mAe[(int)AE.TOP] = ap;
		});

		// 観測施設通知？
		mObserve = false;
		// A row counts only if its OBSERVE_NO is below this value. With ObservatoryMax 3, a row
		// with OBSERVE_NO 1 and state 2 sets mObserve, but one with OBSERVE_NO 3 does not.
		int _haveDock = UserData.Root.ObservatoryMax;

		BaseAPI.AddQueue(() =>
		{
			WebAPI.Pilot.get_observe_state(() =>
			{
				for (int i = 0; i < (BaseAPI.Length); i++)
				{
					int _observe_no = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_NO);
					int _observe_state = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_STATE);

					if (_observe_no < _haveDock && _observe_state == 2)
					{
						mObserve = true;
					}
				}
			}, () =>
			{
				// If the request fails, mObserve stays false and the push markers remain hidden.
				mObserve = false;
			});
		});

		mBannerPath = new string[(int)BannarPos.MAX];
		mBannerLoad = new bool[(int)BannarPos.MAX];

		mBunnerManager = BannerTextureManager.Instance;
		mCanEntryEventGacha = false;
		BaseAPI.AddQueue(() =>
		{
			// バナー取得
			WebAPI.GT_Top.get(() =>
			{
				// バナーパス設定
				mBannerPath[(int)BannarPos.OBSERVE] = BaseAPI.getString(BaseAPI.DATA.OBSERVE);
				mBannerPath[(int)BannarPos.EVENT] = BaseAPI.getString(BaseAPI.DATA.GT_EVENT);
				mBannerPath[(int)BannarPos.GACHA] = BaseAPI.getString(BaseAPI.DATA.GT_NORMAL);
				mBannerPath[(int)BannarPos.MATERIAL] = BaseAPI.getString(BaseAPI.DATA.GT_MATERIAL);

				for (int i = 0; i < (int)BannarPos.MAX; i++)
				{
					// An empty path or "NONE" means there is no server banner for the slot, so a
					// default atlas is loaded and the slot is flagged in its callback.
					if (string.IsNullOrEmpty(mBannerPath[i]) || mBannerPath[i] == "NONE")
					{
						int index = i;
						Loader.Atlas.CreateAsync("Atlas/" + OriginData.GachasDefaultBanner[defaultBannerID[index]].MiniBannerPath, atlas =>
						{
							mBannerLoad[index] = true;
							mAe[(int)AE.TOP][bunnerLayerName[index]] = atlas[0];
						}, true, true);
					}
					else
					{
						// Server banners stay unflagged so that LOAD_BANNER fetches them through
						// BannerTextureManager.
						mBannerLoad[i] = false;

						// イベントバナーが表示されていたらイベントガチャにエントリー可能
						if (i == (int)BannarPos.EVENT)
						{
							mCanEntryEventGacha = true;
						}
					}
				}
			});
		});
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
		mBunnerManager = null;
		mBannerPath = null;
		mBannerLoad = null;
	}
	
	//! ルーム開始
	public override void DispStart()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, false, true);

		if (CheckCompleteLoadBanner())
		{
			mState = STATE.INIT;
		}
		else
		{
			mState = STATE.LOAD_BANNER;
			ConnectingIcon.ForcePlay = true;
		}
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

	/// <summary>
	/// Returns true only when every slot is flagged, so flags {true, false, true, true} give false.
	/// </summary>
	bool CheckCompleteLoadBanner()
	{
		bool ret = true;
		for (int i = 0; i < (int)BannarPos.MAX; i++)
		{
			if (!mBannerLoad[i])
			{
				ret = false;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// The order must match defaultBannerID and bunnerLayerName, and MAX sizes the path and flag
	/// arrays.
	/// </summary>
	enum BannarPos
	{
		OBSERVE,
		EVENT,
		GACHA,
		MATERIAL,
		MAX
	}
	enum STATE
	{
		NONE = 0,
		LOAD_BANNER,
		WAIT_BANNER,
		INIT,
		IDLE
	};
}
