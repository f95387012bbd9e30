/*
 * Shows the play-log submenu inside a scroll view and lets the player change their name. The
 * submenu lists level and experience, star badge counts, resource maxima, battle and login
 * counters, and the girls with the most damage, MVPs and uses. Start reads the girl rankings from
 * UserData.ULog, queues their atlases and the animation players, and calls ServerRead. UpdateMain
 * then drives the static Step_. SET waits for loading and the API, then starts playback and builds
 * the scroll view through StartMakeSC and SetInformation. UPDATE handles taps, the NAME_INPUT
 * steps run the rename dialogs, and END closes the scroll view and leaves scene loading to a Task.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Garrimex;
using Dalrenex;

public class PlayLogInfo : BaseScene
{
	/// <summary>	ステップの定義	</summary>
	public enum STEP
	{
		NONE = 0,
		SET,						// セット
		UPDATE,						// 通常進行
		FIN,						// 開始終了
		FOUT,						// 終了開始
		NAME_INPUT_WAIT,			// プレイヤー名編集
		NAME_INPUT_CHECK,			// プレイヤー名編集
		NAME_INPUT_ERROR,			// プレイヤー名編集
		MES_BOX,					// メッセージボックス
		END,						// 終了
	}

	/// <summary>	アニメの種類	</summary>
	public enum AEDATA
	{
		BG = 0,
		TOP,
		INFO,
		MAX,
	}
	
	/// <summary>
	/// Every entry carries STEP.END as its parameter, so UPDATE's cast of a tapped entry's
	/// Parameter sends the scene to END with that entry's scene name and loader flag.
	/// </summary>
	private static MainMenu.TEv[]	sTouchEv = {
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton", "SubMenu", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton", "CCC", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton", "SubMenu", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage", "Mail", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", (int)STEP.END, true, true, true),

		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton", "Shop", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton", "Sortie", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton", "Team", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton", "Gacha", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest", (int)STEP.END, true, true, true),
	};

	//-------------------------------
	// メンバ変数
	//-------------------------------

	/// <summary>	ステップ	</summary>
	private static STEP			Step_ = STEP.SET;
	/// <summary>	ローダーを使うか	</summary>
	private bool				mUseLoader;
	/// <summary>
	/// Start sets this to "CCC" and a menu tap replaces it. END loads whatever it holds, or logs a
	/// warning instead when it is null or empty.
	/// </summary>
	private string				mNextScene;
	/// <summary>	表示用	</summary>
	private AePlayer[]			mAe;

	/// <summary>
	/// Serialized so Unity can set it in the Inspector. StartMakeSC wires it into the TOP animation
	/// and CloseScrollView tears it down.
	/// </summary>
	[SerializeField]
	private	ScrollView			mScrollBar = null;

	/// <summary>
	/// OnGUI forwards every GUI pass to this input box, and the NAME_INPUT steps poll IsDone,
	/// IsCancel and IsEmpty.
	/// </summary>
	[SerializeField]
	private InputText			mInputText = new InputText();

	// ロード済みの特定回数使われたガールズデータ
	private BookGirl			girls_maxdmg;
	private BookGirl			girls_dvp;
	/// <summary>
	/// Filled by GirlsUseRank(6) and GirlsVoteRank(6) in Start. Null entries, like a null
	/// girls_maxdmg or girls_dvp, are skipped wherever they are read.
	/// </summary>
	private BookGirl[]			girls_rank;
	private BookGirl[]			girls_vote;

	/// <summary>	シーン開始	</summary>
	void Start()
	{
		// 遷移先を決める
		mNextScene = "CCC";

		// メインメニュー作成
		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		// Both menus are loaded here but only played in SET, after BaseLoader reports idle.
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");

		// 使うボタンを設定する
		MainMenu.TEvSet(sTouchEv);

		// 背景
		Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (Garrimex.AePlayer ap)=>{ mAe[0] = ap; });
		// アトラス
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Playlog");
		
		// ファイル作成
		mAe = new AePlayer[(int)AEDATA.MAX];
		// TOP and INFO are indexed through AEDATA, and the background callback above writes slot
		// 0, which is AEDATA.BG.
		Loader.AePlayer.CreateAsync("Ae/SubMenu/PlaylogTop", "Atlas/SubMenu/Playlog", (AePlayer ae) => { mAe[(int)AEDATA.TOP] = ae; });
		Loader.AePlayer.CreateAsync("Ae/SubMenu/PlaylogInfo", "Atlas/SubMenu/Playlog", (AePlayer ae) => { mAe[(int)AEDATA.INFO] = ae; });

		// 最大ダメージを特定の回数出したガールズ
		girls_maxdmg = UserData.ULog.GirlsMaximumDamage();
		if (girls_maxdmg != null) {
			// The atlas is queued now so that SetInformation can take its first texture through
			// Loader.Atlas.Create after SET has seen the loader finish.
			Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(girls_maxdmg.GID));
		}

		// MVPと選んだ回数が多いガールズ
		girls_dvp = UserData.ULog.GirlsMVP();
		if (girls_dvp != null) {
			Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(girls_dvp.GID));
		}

		// 使った回数が多いガールズ
		girls_rank = UserData.ULog.GirlsUseRank(6);
		// Only non-null ranking entries get an atlas queued.
		for (int i = 0; i < girls_rank.Length; ++i) {
			if (girls_rank[i] != null) {
				Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(girls_rank[i].GID));
			}
		}

		// 投票で選ばれたガールズ
		girls_vote = UserData.ULog.GirlsVoteRank(6);
		for (int i = 0; i < girls_vote.Length; ++i) {
			if (girls_vote[i] != null) {
				Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(girls_vote[i].GID));
			}
		}

		// SET waits for BaseAPI as well as BaseLoader before showing anything. Step_ is static, so
		// every instance shares it, and it is reset to SET just below.
		UserData.ULog.Play.ServerRead();

		// ステップ初期化
		Step_ = STEP.SET;
	}

	/// <summary>	更新	</summary>
	public override void UpdateMain()
	{
		// アニメーションの表示
		if (Step_ != STEP.SET)
		{
			// Skipped during SET while the players load. INFO is not drawn here, because
			// StartMakeSC hands it to the scroll view as content.
			mAe[(int)AEDATA.BG].Disp();
			mAe[(int)AEDATA.TOP].Disp();
		}

		switch (Step_)
		{
			// 次のステート待ち
			case STEP.SET:
				{
					//	必要なデータのセット待ち
					if (BaseLoader.IsBusy || BaseAPI.IsBusy)
						break;

					BaseLoader.Complete();

					//	必要なシートデータ
					Loader.AePlayer.Clear();

					//	メインメニューを生成　メインメニューの動画の再生
					MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);
					MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);

					mAe[(int)AEDATA.BG].Play();
					mAe[(int)AEDATA.TOP].Play();
					mAe[(int)AEDATA.INFO].Play(); 
					
					if (!Loader.Screen.IsBusy)
					{
						Fade.In(0.5f);
					}

					//	フェードインへ移行
					Step_ = STEP.FIN;
					// Step_ becomes FIN before StartMakeSC builds the scroll view and fills every
					// label, with the fade-in already started.
					StartMakeSC();
				}
				break;

			// 通常進行
			case STEP.UPDATE:
				{
					// タッチされたらシーン終了へ
					MainMenu.TEv tev = MainMenu.Tap(true);
					// A menu tap wins. Otherwise the rename button is checked only while the
					// Information layer reports Push, and StartMakeSC replaced that layer with the
					// scroll view's layer.
					if (tev != null)
					{
						mNextScene = tev.SceneNext;
						Step_ = (STEP)tev.Parameter;
						mUseLoader = tev.UseLoader;
					}
					else if (mAe[(int)AEDATA.TOP]["Information"].Push)
					{
						if (mAe[(int)AEDATA.INFO]["ChangeBtn"].Tap)
						{
							// プレイヤー名変更
							mInputText.Text = UserData.Root.UserName;
							mInputText.Open();
							// Disabling the scroll rect keeps the content still while the name is
							// typed. Every path from the rename flow back to UPDATE enables it
							// again.
							mScrollBar.m_ScrollRect.enabled = false;

							Step_ = STEP.NAME_INPUT_WAIT;
						}	
					}
					
				}
				break;

			// フェードイン終了
			case STEP.FIN:
				{
					if (!Fade.Check() && !Loader.Screen.IsWait)
					{
						Loader.Screen.Off();
						Step_ = STEP.UPDATE;
					}
				}
				break;

			// プレイヤー名編集
			case STEP.NAME_INPUT_WAIT:
				{
					// Polled on each call until the input box reports done; NAME_INPUT_CHECK then
					// judges the result.
					if (mInputText.IsDone())
					{
						Step_ = STEP.NAME_INPUT_CHECK;
					}
				}
				break;

			// プレイヤー名編集
			case STEP.NAME_INPUT_CHECK:
				{
					// キャンセル
					if (mInputText.IsCancel)
					{
						mScrollBar.m_ScrollRect.enabled = true;
						Step_ = STEP.UPDATE;
					}
					// 空っぽ
					else if (mInputText.IsEmpty)
					{
						// MES_BOX has no case, so UpdateMain only draws while a dialog is up, and
						// the dialog's callback picks the next step. Here that callback reopens a
						// cleared input box.
						Step_ = STEP.MES_BOX;
						MessageBox.PlayDialogOK(OriginData.SysTexts["PLAY_LOG_NAME_EMPTY"], () => {
							mInputText.Clear();
							mInputText.Open();
							Step_ = STEP.NAME_INPUT_WAIT;
						});
					}
					// 入力ＯＫ
					else
					{
						Step_ = STEP.MES_BOX;
						MessageBox.PlayYesNo(OriginData.SysTexts["PLAY_LOG_NAME_CHANGE_TEXT"], () => {
							// A CHECK value of 1 in the reply means the name was accepted, and the
							// local user data, the label and the scroll view are then updated. Any
							// other value leads to NAME_INPUT_ERROR.
							WebAPI.User.change_name(mInputText.Text, ()=>{
								if ( BaseAPI.getInt( BaseAPI.DATA.CHECK ) == 1 )
								{
									// The name reaches UserData only after the server accepted it.
									UserData.Root.UserRegist( mInputText.Text );
									mInputText.Clear();

									mScrollBar.m_ScrollRect.enabled = true;

									mAe[(int)AEDATA.INFO]["UserName"].String = UserData.Root.UserName;

									Step_ = STEP.UPDATE;
								}
								else
								{
									Step_ = STEP.NAME_INPUT_ERROR;
								}
							});
						}, () => {
							// Choosing No discards the typed text and returns to UPDATE without
							// sending any request.
							mInputText.Clear();
							mScrollBar.m_ScrollRect.enabled = true;
							Step_ = STEP.UPDATE;
						});
					}
				}
				break;

			// プレイヤー名編集
			case STEP.NAME_INPUT_ERROR:
				{
					// Waits until no message box is shown, so the error dialog does not open while
					// the Yes/No box is still on screen.
					if ( ! MessageBox.DispOn )
					{
						Step_ = STEP.MES_BOX;
						MessageBox.PlayDialogOK(OriginData.SysTexts["INPUT_TEXT_ERROR"], () => {
							mInputText.Clear();
							mScrollBar.m_ScrollRect.enabled = true;
							Step_ = STEP.UPDATE;
						});
					}
				}
				break;

			// 終了開始
			case STEP.END:
				{
					//	ローダーを使わないのであれば　フェードアウトを開始する
					if( ! mUseLoader )
					{
						// With a loader the loading screen covers the change, so no fade-out
						// starts here.
						Fade.Out( 0.5f );
					}
					CloseScrollView();
					// NONE makes this case run once. The Task does nothing until Fade.Check
					// reports the fade over. It then clears and stops both menus, shows tips when
					// a loader is used, loads mNextScene and removes itself with Task.ClearSelf.
					Step_ = STEP.NONE;

					// フェード出力が終わったら次のシーンを開始する
					new Task(()=>{
						if (!Fade.Check())
						{
							// メインメニューの削除
							MainMenu.TEvClear();
							MainMenu.Stop(MainMenu.TYPE.TOP);
							MainMenu.Stop(MainMenu.TYPE.MAIN);
							
							if ( mUseLoader )
							{
								Loader.Screen.OnTips(OriginData.GetTips());
							}
							
							// シーンの移動
							if ( string.IsNullOrEmpty( mNextScene ) )
							{
								Debug.LogWarning("復帰するシーンが指定されていません");
							}
							else
							{
								SceneManager.LoadScene(mNextScene);
							}
							Task.ClearSelf();
						}
					}, Priority.USER_SCENE_MAIN);
				}
				break;
		}
	}

	/// <summary>	シーン終了	</summary>
	public override void OnDestroy()
	{
		// アニメーション開放
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					// Slots whose player was never created are null and are skipped.
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if ( mInputText != null )
		{
			mInputText.Delete();
			mInputText = null;
		}

		// Removes any message box still open from the rename flow.
		MessageBox.Delete(false);

		// すべてロードを開放
		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	// 情報の表示
	private void SetInformation()
	{
		mAe[(int)AEDATA.TOP]["HintText"].String = OriginData.SysTexts["HINT_PLAYLOG_TOP"];
		
		//--------------------------	プレイヤー情報

		mAe[(int)AEDATA.INFO]["UserName"].String = UserData.Root.UserName;
		mAe[(int)AEDATA.INFO]["Lv"].String = UserData.Root.UserLevel.ToString();

		// 経験値バーを初期化
		var presentExp = UserData.Root.UserExperience - GetLevelExp(UserData.Root.UserLevel);
		mAe[(int)AEDATA.INFO]["Exp2"].String = presentExp.ToString();
		// The two subtractions treat GetLevelExp as cumulative thresholds. Take level 5 at 1000,
		// level 6 at 1500 and 1200 experience: presentExp is 200 and nextExp is 500, so the bar
		// rate is 0.4.
		var nextExp = GetLevelExp(UserData.Root.UserLevel + 1) - GetLevelExp(UserData.Root.UserLevel);
		mAe[(int)AEDATA.INFO]["Exp"].String = nextExp.ToString();
		// The atlas layer is swapped for a gauge layer built from its texture, so the next line
		// can set Rate as the filled fraction.
		mAe[(int)AEDATA.INFO]["ExpBar"] = new AeLayerGauge(((mAe[(int)AEDATA.INFO]["ExpBar"] as AeLayerAtlas)).Tex);
		((mAe[(int)AEDATA.INFO]["ExpBar"] as AeLayerGauge)).Rate = (float)presentExp / (float)nextExp;

		// 情報HINT
		mAe[(int)AEDATA.INFO]["HintText"].String = OriginData.SysTexts["HINT_PLAYLOG_BADGE"];

		// 星座印Freeの数
		mAe[(int)AEDATA.INFO]["StarBadgeFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT11"];
		// 星座印の所持数
		mAe[(int)AEDATA.INFO]["StarBadgeFreeFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT12"];
		mAe[(int)AEDATA.INFO]["StarBadgeFreeUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT2"];
		// StarBatch is shown as the free count and StarBatchBuy, below, as the bought count.
		mAe[(int)AEDATA.INFO]["StarBadgeFree"].String = UserData.Root.StarBatch.ToString();
		// 星座印の所持数
		mAe[(int)AEDATA.INFO]["StarBadgeBuyFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT13"];
		mAe[(int)AEDATA.INFO]["StarBadgeBuyUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT2"];
		mAe[(int)AEDATA.INFO]["StarBadgeBuy"].String = UserData.Root.StarBatchBuy.ToString();

		// 獲得資源HINT
		mAe[(int)AEDATA.INFO]["ResourceFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT17"];
		mAe[(int)AEDATA.INFO]["HintText2"].String = OriginData.SysTexts["HINT_PLAYLOG_RESOURCE"];

		// レアメタル
		mAe[(int)AEDATA.INFO]["RaremetalFont"].String = OriginData.SysTexts["RESOURCE_TYPE_RAREMETAL"];
		// Each resource label shows the Max field of its entry in UserData.Resource.
		mAe[(int)AEDATA.INFO]["Raremetal"].String = UserData.Resource["Raremetal"].Max.ToString();
		// フォトン
		mAe[(int)AEDATA.INFO]["PhotonFont"].String = OriginData.SysTexts["RESOURCE_TYPE_PHOTON"];
		mAe[(int)AEDATA.INFO]["Photon"].String = UserData.Resource["Photon"].Max.ToString();
		// グラビトン
		mAe[(int)AEDATA.INFO]["GravitonFont"].String = OriginData.SysTexts["RESOURCE_TYPE_GRAVITON"];
		mAe[(int)AEDATA.INFO]["Graviton"].String = UserData.Resource["Graviton"].Max.ToString();
		// ナノマシン
		mAe[(int)AEDATA.INFO]["NanomachineFont"].String = OriginData.SysTexts["RESOURCE_TYPE_NANOMACHINE"];
		mAe[(int)AEDATA.INFO]["Nanomachine"].String = UserData.Resource["Nanomachine"].Max.ToString();

		// 生存戦
		mAe[(int)AEDATA.INFO]["BattleFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT1"];
		mAe[(int)AEDATA.INFO]["BattleUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		mAe[(int)AEDATA.INFO]["Battle"].String = UserData.ULog.Play["BattleTotalTimes"].ToString();
		// 出撃
		mAe[(int)AEDATA.INFO]["SallyFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT2"];
		mAe[(int)AEDATA.INFO]["SallyUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		mAe[(int)AEDATA.INFO]["Sally"].String = UserData.ULog.Play["SortieTotalTimes"].ToString();
		// 生存戦勝利数
		mAe[(int)AEDATA.INFO]["BattleWinFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT3"];
		mAe[(int)AEDATA.INFO]["BattleWinUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT4"];
		int battleWinPer = 0;
		if (UserData.ULog.Play["BattleTotalTimes"] > 0)
		{
			// SortieWinTimes is taken as a percentage of BattleTotalTimes and truncated by the int
			// cast, so 7 wins in 20 battles gives 35. When no battle has been fought, the guard
			// above leaves the value at 0 and avoids dividing by zero.
			battleWinPer = (int)(((float)UserData.ULog.Play["SortieWinTimes"] / (float)UserData.ULog.Play["BattleTotalTimes"]) * 100f);
		}
		mAe[(int)AEDATA.INFO]["BattleWin"].String = battleWinPer.ToString();
		// 調査
		mAe[(int)AEDATA.INFO]["MissionFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT4"];
		mAe[(int)AEDATA.INFO]["MissionUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		mAe[(int)AEDATA.INFO]["Mission"].String = UserData.ULog.Play["ProbeWinTimes"].ToString();
		// 連続ログイン
		mAe[(int)AEDATA.INFO]["ContinueLoginFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT5"];
		mAe[(int)AEDATA.INFO]["ContinueLoginUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		mAe[(int)AEDATA.INFO]["ContinueLogin"].String = UserData.ULog.Play["LoginKeepTimes"].ToString();
		// 総ログイン数
		mAe[(int)AEDATA.INFO]["TotalLoginFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT6"];
		mAe[(int)AEDATA.INFO]["TotalLoginUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		mAe[(int)AEDATA.INFO]["TotalLogin"].String = UserData.ULog.Play["LoginTotalTimes"].ToString();

		// 最大ダメージ
		mAe[(int)AEDATA.INFO]["DamageFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT7"];
		mAe[(int)AEDATA.INFO]["DamageUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT3"];

		// The labels are always set, but when no girl qualifies the portrait and value stay
		// unchanged.
		if (girls_maxdmg != null)
		{
			// Element 0 of what Loader.Atlas.Create returns for the atlas queued in Start becomes
			// the portrait.
			mAe[(int)AEDATA.INFO]["DamageSG"].Texture = Loader.Atlas.Create(OriginData.GirlsToHexAtlas(girls_maxdmg.GID))[0];
			mAe[(int)AEDATA.INFO]["Damage"].String = girls_maxdmg.MaximumDamage.ToString();
		}

		// MVPの回数の多さＳＧと数値
		mAe[(int)AEDATA.INFO]["MvpFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT8"];
		mAe[(int)AEDATA.INFO]["MvpUnit"].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
		if (girls_dvp != null)
		{
			mAe[(int)AEDATA.INFO]["Mvp"].String = girls_dvp.MvpTimes.ToString();
			mAe[(int)AEDATA.INFO]["MvpSG"].Texture = Loader.Atlas.Create(OriginData.GirlsToHexAtlas(girls_dvp.GID))[0];
		}

		// 使用ランキング
		mAe[(int)AEDATA.INFO]["UseRankingFont"].String = OriginData.SysTexts["PLAY_LOG_TEXT9"];
		for (int i = 0; i < girls_rank.Length; ++i)
		{
			if (girls_rank[i] != null)
			{
				// Layer names are 1-based, so entry i = 0 fills UseRankingSG1, UseRanking1 and
				// UseRankingUnit1.
				mAe[(int)AEDATA.INFO]["UseRankingSG" + (1 + i)].Texture = Loader.Atlas.Create(OriginData.GirlsToHexAtlas(girls_rank[i].GID))[0];
				mAe[(int)AEDATA.INFO]["UseRanking" + (1 + i)].String = girls_rank[i].UseTimes.ToString();
				mAe[(int)AEDATA.INFO]["UseRankingUnit" + (1 + i)].String = OriginData.SysTexts["PLAY_LOG_TEXT_UNIT1"];
			}
		}
	}

	/// <summary>
	/// スクロールバーの製造する
	/// </summary>
	private	void	StartMakeSC()
	{
		// スクロールバーをUIレイヤーに移動
		Utility.SetLayerAll( mScrollBar.gameObject, LayerMask.NameToLayer( "UI" ) );

		// スクロール表示用のレイヤーを設定
		mAe[(int)AEDATA.TOP]["Information"] = new ScrollView.AeLayer(mScrollBar.DispScrollRect);
		// The TOP animation's Information and ScrollBar layers are swapped for layers backed by
		// the scroll view, and UPDATE tests the Information layer with Push. SetInformation runs
		// last, after INFO has been added as content.
		mAe[(int)AEDATA.TOP]["ScrollBar"] = new ScrollView.AeLayer(mScrollBar.DispScrollbar);

		// スクロールバー操作
		mScrollBar.m_ScrollRect.enabled = true;

		// コンテンツ削除
		mScrollBar.DeleteAllContent();

		// バーを一番下に
		mScrollBar.m_Scrollbar.value = 1f;

		// 説明文コンテンツ追加
		mScrollBar.AddContent(2280f, mAe[(int)AEDATA.INFO]);

		// 情報を設定
		SetInformation();
	}

	/// <summary>
	/// Undoes StartMakeSC at scene exit by stopping gestures, emptying the content and hiding both
	/// the scroll view and its scrollbar objects.
	/// </summary>
	private void CloseScrollView()
	{
		// スクロールバーのジェスチャーを終了する
		mScrollBar.Stop();

		// コンテンツ削除
		mScrollBar.DeleteAllContent();

		// バーを一番下に
		mScrollBar.m_Scrollbar.value = 1f;

		// 未使用化
		mScrollBar.gameObject.SetActive(false);
		mScrollBar.m_Scrollbar.gameObject.SetActive(false);
	}

	// 指定のレベルの必要経験値を返します
	private int GetLevelExp(int lv)
	{
		// Up to level 300 the level indexes ExpUser directly; above that the index is lv - 1, so
		// GetLevelExp(301) reads ExpUser[300], the same entry as GetLevelExp(300).
		return lv > 300 ? OriginData.ExpUser[lv - 1] : OriginData.ExpUser[lv];
	}

	// ユーザー名をサーバーに書き込みます
	private void ServerWrite_UserName(string name, Action<bool> cb)
	{
		// Queues the change_name call through BaseAPI and passes true to cb when CHECK is 1; a
		// null cb is not called.
		BaseAPI.AddQueue(() =>
		{
			WebAPI.User.change_name(name, () =>
			{
				bool isOk = BaseAPI.getInt(BaseAPI.DATA.CHECK) == 1;
				if (cb != null)
				{
					cb(isOk);
				}
			});
		});
	}

	void OnGUI()
	{
		// Unity calls OnGUI for GUI events, which can happen several times per frame, and each
		// call is passed to the input box.
		mInputText.UpdateOnGUI();
	}
}
