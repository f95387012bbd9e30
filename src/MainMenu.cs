/*
 * Drives a two-slot menu, MAIN and TOP, where each slot holds an animation player and an atlas
 * that Load fetches asynchronously by name. Init must run first to allocate the slots and the
 * badge table. Play then starts a slot and creates four shared tasks: one refreshes texts, badges,
 * gauges and layer visibility from UserData each frame, and three draw the slots assigned to the
 * back, main and front layers. A touch table registered with TEvSet feeds both that visibility
 * pass and Tap, which returns the tapped entry or holds a sortie tap behind a confirmation box.
 * Stop removes the tasks, and OnDestroy also frees the slots, the badges and the table.
 */
using UnityEngine;
using Garrimex;
using System;
using System.Collections.Generic;

//==============================================================================
/**
@brief		メインメニュー.
*/
//==============================================================================
public class MainMenu
{
	/// <summary>タスク数</summary>
	private const	int		TASK_MAX		= 4;
	/// <summary>EXP獲得タイマー</summary>
	private const	float	ExpUpTimerMax	= 3.0f;

	/// <summary>メインメニュータイプ.</summary>
	public enum	TYPE
	{
		MAIN = 0,	//!< MAIN.
		TOP,		//!< TOP.
		/// <summary>
		/// MAX is the slot count; it sizes data_ in Init and bounds every per-slot loop in this
		/// class.
		/// </summary>
		MAX
	};

	/// <summary>メインメニューデータ</summary>
	private class	SetData
	{
		/// <summary>
		/// Names from the last Load call; Load compares new names against these and skips reloading
		/// a player or atlas whose name is unchanged.
		/// </summary>
		public string		ae_name;
		public string		atlas_name;
		public AePlayer		aeplayer;
		public Atlas		atlas;
		/// <summary>
		/// Set by Play. Exactly one of UpdateBack, UpdateMain or UpdateFront draws the slot, the
		/// one whose layer matches; it defaults to MAIN.
		/// </summary>
		public Layer		layer;

		public SetData()
		{
			ae_name			= string.Empty;
			atlas_name		= string.Empty;
			aeplayer		= null;
			atlas			= null;
			layer			= Layer.MAIN;
		}

		/// <summary>
		/// Resets the slot only when a player is held; with a null player the call changes nothing.
		/// </summary>
		public void Delete()
		{
			if(aeplayer != null)
			{
				Loader.Atlas.Clear(atlas_name);
				atlas			= null;
				aeplayer.Delete();
				aeplayer		= null;
				ae_name			= string.Empty;
				atlas_name		= string.Empty;
			}
		}
	}

	/// <summary>メインメニューデータ</summary>
	private static SetData[]	data_				= null;
	/// <summary>
	/// Four scheduler tasks are created together in Play and torn down together by Stop or
	/// OnDestroy; null means none exist.
	/// </summary>
	private static Task[]		task_				= null;
	/// <summary>
	/// Holds the array passed to TEvSet by reference, so TEvParam and TEvTapAction modify the
	/// caller's TEv objects directly.
	/// </summary>
	private static TEv[]		tev_list_			= null;
	/// <summary>
	/// Each checker caches its formatted string and reformats only when its numbers change, so the
	/// per-frame refresh in UpdateProc does not rebuild unchanged text.
	/// </summary>
	private static NumStringChecker	UserLevelStr	= new NumStringChecker("{0}");
	private static NumStringChecker	HoldGirlStr		= new NumStringChecker("{0}/{1}");
	private static NumStringChecker	HoldRobotStr	= new NumStringChecker("{0}/{1}");
	/// <summary>
	/// One checker per resource; in UpdateProc, index i of UserData.Resource.Types uses entry i
	/// here.
	/// </summary>
	private static NumStringChecker[] ResourceStr	= new NumStringChecker[] {
		new NumStringChecker("{0}"),
		new NumStringChecker("{0}"),
		new NumStringChecker("{0}"),
		new NumStringChecker("{0}")
	};
	private static NumStringChecker	StarBadgeStr	= new NumStringChecker("{0}");
	private static NumStringChecker	CreditStr		= new NumStringChecker("{0}");
	/// <summary>
	/// Builds its text from tick-zero DateTime plus seconds. For example, 3725 seconds formats as
	/// 1:02:05, and 90000 seconds shows 1:00:00 because H is the hour of the day.
	/// </summary>
	private static NumStringChecker	CookStr			= new NumStringChecker("H:mm:ss", true);
	/// <summary>
	/// Index of the EXP-up holder entry shown now; UpdateProc advances it each time ExpUpTimer
	/// passes ExpUpTimerMax (3 seconds).
	/// </summary>
	private static int		ExpUpCnt				= 0;
	private static float	ExpUpTimer				= 0;
	/// <summary>
	/// Layer names for up to four team condition icons, indexed by team number in ConditionCheck.
	/// </summary>
	private static string[] ConditionCheckStr =
	{
		"Condition1_1",
		"Condition2_1",
		"Condition3_1",
		"Condition4_1",
	};
	/// <summary>
	/// Atlas image names indexed by condition level minus one, so levels 1 to 3 select entries 0 to
	/// 2.
	/// </summary>
	private static string[] ConditionLevelStr =
	{
		"Condition_1",
		"Condition_2",
		"Condition_3",
	};

	/// <summary>
	/// The buttons that can carry a badge. These names become the keys of push_list_ in Init, and
	/// position i pairs with push_layer_push[i], the badge layer drawn over that button.
	/// </summary>
	private static readonly string[] push_layer_ = new string[]
	{
		"MenuButton",
		"MenuMessage",
		"TeamButton",
		"FactoryButton",
		"StarLobbyButton",
		"GachaButton",
		"QuestButton",
		"ShopButton",
		"SortieButton",
	};

	private static readonly string[] push_layer_push = new string[]
	{
		"MenuButton_Push",
		"MenuMessage_Push",
		"TeamButton_Push",
		"FactoryButton_Push",
		"StarLobbyButton_Push",
		"GachaButton_Push",
		"QuestButton_Push",
		"ShopButton_Push",
		"SortieButton_Push",
	};

	/// <summary>
	/// Badge on/off flag per button name. It is null until Init, and TEvPush and GetTEvPush read it
	/// without a null check, so Init must come first.
	/// </summary>
	private static Dictionary<string, bool>		push_list_ = null;

	/// <summary>メニュー有効.</summary>
	public static bool Enable { get; set; }
	/// <summary>ボタンタップ.</summary>
	public static bool EnableTap { get; set; }

	/// <summary>タッチ情報.</summary>
	public class TEv
	{
		/// <summary>
		/// Chooses which slot's player Tap searches for TouchLayer, and which slot's pass in
		/// UpdateProc applies Disp.
		/// </summary>
		public TYPE		MenuType;
		public string	TouchLayer;
		/// <summary>
		/// Derived from TouchLayer; for example, "QuestButton" gives "QuestButtonEffect". Its
		/// visibility follows Disp only for the MAIN slot while that slot's AE name is
		/// "Ae/Menu_CCC".
		/// </summary>
		public string	EffectLayer;
		public string	SceneNext;
		public int		Parameter;
		public bool		UseLoader;
		/// <summary>
		/// Enable gates hit testing in Tap, while Disp sets layer visibility in UpdateProc; the two
		/// are independent, so a visible entry can still be untappable.
		/// </summary>
		public bool		Enable;
		public bool		Disp;
		/// <summary>
		/// Optional hook that Tap runs on the tapped entry. Its return value replaces what Tap
		/// returns, so returning null makes Tap report no tap.
		/// </summary>
		public Func<TEv, BaseScene, TEv>	TapAction;
		public BaseScene	NowScene;

		public TEv(TYPE type, string layer, string scene, int param, bool loader = false, bool enable = true, bool disp = true)
		{
			MenuType	= type;
			TouchLayer	= layer;
			EffectLayer	= TouchLayer + "Effect";
			SceneNext	= scene;
			Parameter	= param;
			UseLoader	= loader;
			Enable		= enable;
			Disp		= disp;
			TapAction	= null;
			NowScene	= null;
		}
	};

	/// <summary>タッチ情報.</summary>
	private static TEv		sortie_ready_ = null;

	/// <summary>タッチ情報登録.</summary>
	public static void TEvSet(TEv[] tev_tbl) { tev_list_ = tev_tbl; }
	/// <summary>タッチ情報の破棄.</summary>
	public static void TEvClear() { tev_list_ = null; }

	/// <summary>タッチ解析の切り替え.</summary>
	public static void TEvParam(string layer, string scene, int param, bool loader, bool enable, bool disp)
	{
		// With no table registered the call is ignored.
		if(tev_list_ == null)
		{
			return;
		}

		// Only the first entry whose TouchLayer matches is changed; later duplicates keep their
		// values.
		foreach(var t in tev_list_)
		{
			if(t.TouchLayer == layer)
			{
				t.SceneNext		= scene;
				t.Parameter		= param;
				t.UseLoader		= loader;
				t.Enable		= enable;
				t.Disp			= disp;
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same first-match lookup as the overload above but leaves SceneNext and Parameter
	/// unchanged.
	/// </summary>
	public static void TEvParam(string layer, bool loader, bool enable, bool disp)
	{
		if(tev_list_ == null)
		{
			return;
		}

		foreach(var t in tev_list_)
		{
			if(t.TouchLayer == layer)
			{
				t.UseLoader		= loader;
				t.Enable		= enable;
				t.Disp			= disp;
				break;
			}
		}
	}

	/// <summary>
	/// Names outside push_layer_ are ignored, so badges exist only for the nine listed buttons.
	/// </summary>
	public static void TEvPush(string layer, bool push)
	{
		if(push_list_.ContainsKey(layer))
		{
			push_list_[layer] = push;
		}
	}

	/// <summary>
	/// Returns false for a name without a badge entry.
	/// </summary>
	public static bool GetTEvPush(string layer)
	{
		if(push_list_.ContainsKey(layer))
		{
			return push_list_[layer];
		}
		return false;
	}

	/// <summary>
	/// Binds the hook and the scene later passed to it to the first entry with a matching
	/// TouchLayer.
	/// </summary>
	public static void TEvTapAction(string layer, Func<TEv, BaseScene, TEv> action, BaseScene scene = null)
	{
		if(tev_list_ == null)
		{
			return;
		}

		foreach(var t in tev_list_)
		{
			if(t.TouchLayer == layer)
			{
				t.TapAction = action;
				t.NowScene = scene;
				break;
			}
		}
	}

	/// <summary>
	/// Each half reloads only when its name differs from the stored one. Both loads finish in
	/// callbacks, and until they run the slot's atlas or player stays null; Play and Tap
	/// dereference the player without a check, so they must wait for it.
	/// </summary>
	public static void Load(TYPE type, string ae_name, string atlas_name)
	{
		// アトラス.
		if(atlas_name != data_[(int)type].atlas_name)
		{
			// An empty stored name means no atlas was loaded yet, so there is nothing to release.
			if(!string.IsNullOrEmpty(data_[(int)type].atlas_name))
			{
				Loader.Atlas.Clear(data_[(int)type].atlas_name);
				data_[(int)type].atlas	= null;
			}
			data_[(int)type].atlas_name = atlas_name; 
			// The lambda captures type, so the finished atlas lands in the slot the load was
			// started for.
			Loader.Atlas.CreateAsync(data_[(int)type].atlas_name, (Atlas atlas) => {
				data_[(int)type].atlas	 = atlas;
			});
		}

		// AE.
		if(ae_name != data_[(int)type].ae_name)
		{
			// A new player is built for the new name, whether or not the held one is still in the
			// AE binary cache.
			if(data_[(int)type].aeplayer != null)
			{
				data_[(int)type].aeplayer.Delete();
				data_[(int)type].aeplayer = null;
			}
			data_[(int)type].ae_name = ae_name;
			// Uses the slot's atlas name, which the block above has already updated, so a call
			// that changes both names pairs the new player with the new atlas.
			Loader.AePlayer.CreateAsync(data_[(int)type].ae_name, data_[(int)type].atlas_name, (AePlayer ap) => {
				data_[(int)type].aeplayer = ap;
			});
		}
	}

	/// <summary>メインメニュー破棄.</summary>
	public static void Clear(TYPE type)
	{
		if(data_ == null)
		{
			return;
		}

		// Frees only the player and atlas; the slot object stays allocated so a later Load can
		// reuse it.
		data_[(int)type].Delete();
	}

	/// <summary>メインメニュー再生.</summary>
	public static void Play(TYPE type, Layer layer = Layer.FRONT)
	{
		// The layer and the ZTest switch-off on 3D atlas layers are applied only when the player
		// is not already active, so calling Play again with another layer while it plays has no
		// effect.
		if(data_[(int)type].aeplayer.Active == false)
		{
			data_[(int)type].layer			= layer;
			for(int i=0; i<data_[(int)type].aeplayer.Length; i++)
			{
				if(data_[(int)type].aeplayer[i] is AeLayerAtlas3d)
				{
					data_[(int)type].aeplayer[i].ZTest = false;
				}
			}
			data_[(int)type].aeplayer.Play();
		}

		// メニュータスク.
		if(task_ == null)
		{
			task_		= new Task[TASK_MAX];
			task_[0]	= new Task(UpdateProc, Priority.USER_SCENE_MAIN);
			task_[1]	= new Task(UpdateBack, Priority.USER_MAINMENU_BACK);
			task_[2]	= new Task(UpdateMain, Priority.USER_MAINMENU_MAIN);
			task_[3]	= new Task(UpdateFront, Priority.USER_MAINMENU_FRONT);
		}
	}

	/// <summary>メインメニュー停止.</summary>
	public static void Stop(TYPE type)
	{
		// メニュータスク.
		if(task_ != null)
		{
			// The tasks are shared, so stopping either slot halts updates and drawing for both
			// slots until the next Play.
			for(int i=0; i<TASK_MAX; i++)
			{
				if(task_[i] != null)
				{
					task_[i].Clear();
					task_[i]	= null;
				}
			}
			task_	= null;
		}

		// 再生中なら.
		if((data_[(int)type].aeplayer != null) && (data_[(int)type].aeplayer.Active))
		{
			data_[(int)type].aeplayer.Stop();
		}
	}

    /// <summary>
    /// 通知状態をチェックし、バッジ状態を更新.
    /// </summary>
    public static void CheckNotice(Action cb = null)
    {
      // Queues a notice request. When the response arrives, each flag equal to 1 turns its button
      // badge on and any other value turns it off, the event flag is copied to CCCTop.EventCheck,
      // and cb runs last.
      BaseAPI.AddQueue(() =>
      {
        WebAPI.Connection_bind.notice_check_apis(() =>
        {
          TEvPush("GachaButton", BaseAPI.getInt(BaseAPI.DATA.NOTICE_OBSERVE) == 1);
          TEvPush("QuestButton", BaseAPI.getInt(BaseAPI.DATA.NOTICE_CHALLENGE) == 1);
          TEvPush("MenuButton", BaseAPI.getInt(BaseAPI.DATA.NOTICE_FRIEND_REQUEST) == 1);
          TEvPush("MenuMessage", BaseAPI.getInt(BaseAPI.DATA.NOTICE_MAIL) == 1);
          TEvPush("FactoryButton", BaseAPI.getInt(BaseAPI.DATA.NOTICE_REPAIR) == 1);
          CCCTop.EventCheck = (BaseAPI.getInt(BaseAPI.DATA.NOTICE_EVENT) == 1) ? true : false;
          // Each robot index in the repair-complete list is restored to HpMax, gets IsRepair
          // cleared and gets IsAutoRepair set.
          var r = BaseAPI.getIntArray(BaseAPI.DATA.REPAIR_COMPLETE);
          if (r != null)
          {
            for (int i = 0; i < r.Length; i++)
            {
              var robot = UserData.Robots[r[i]];
              robot.Repair(robot.HpMax);
              robot.IsRepair = false;
              robot.IsAutoRepair = true;
            }
          }
          if (cb != null) cb();
        }, null);
      });
    }

	/// <summary>メインメニューの初期化.</summary>
	public static void Init()
	{
		// Slots are allocated only on the first call, but push_list_ is rebuilt on every call, so
		// a second Init turns all badges off.
		if(data_ == null)
		{
			data_		= new SetData[(int)TYPE.MAX];
			for(int i=0; i<(int)TYPE.MAX; i++)
			{
				data_[i]	= new SetData();
			}
		}
		push_list_ = new Dictionary<string, bool>();
		for(int i=0; i<push_layer_.Length; i++)
		{
			push_list_.Add(push_layer_[i], false);
		}
		Enable = true;
		EnableTap = true;
	}

	/// <summary>メインメニューの破棄.</summary>
	public static void OnDestroy()
	{
		// メニュータスク.
		if(task_ != null)
		{
			for(int i=0; i<TASK_MAX; i++)
			{
				if(task_[i] != null)
				{
					task_[i].Clear();
					task_[i]		= null;
				}
			}
			task_	= null;
		}

		// 再生中なら.
		if(data_ != null)
		{
			for(int i=0; i<(int)TYPE.MAX; i++)
			{
				if(data_[i] != null)
				{
					// Clear releases the slot's player and atlas before the slot reference is
					// dropped.
					Clear((TYPE)i);
					data_[i]		= null;
				}
			}
			data_	= null;
		}

		if(push_list_ != null)
		{
			push_list_.Clear();
			push_list_ = null;
		}

		// The touch table is dropped as well, so entries must be registered again with TEvSet
		// after the next Init.
		TEvClear();
	}

	/// <summary>共通更新.</summary>
	private static void UpdateProc()
	{
		if(data_ == null)
		{
			return;
		}
		// Enable false freezes this refresh, and the three draw tasks check the same flag, so the
		// menu also stops drawing.
		if(!Enable)
		{
			return;
		}

		// The sortie badge is recomputed every frame from whether Sortie.sTmpData holds data.
		if(Sortie.sTmpData != null)
		{
			TEvPush("SortieButton", true);
		}
		else
		{
			TEvPush("SortieButton", false);
		}

		UserData.Girls.FatigueLocalRecovery();

		// TOP.
		if(data_[(int)TYPE.TOP].aeplayer != null)
		{
			AePlayer aep = data_[(int)TYPE.TOP].aeplayer;
			if(tev_list_ != null) {
				foreach(var t in tev_list_)
				{
					if(t.MenuType == TYPE.TOP)
					{
						// The button layer follows Disp, and its badge layer shows only when Disp
						// is true and the button's badge flag is on.
						aep[t.TouchLayer].Visible = t.Disp;
						if(push_list_.ContainsKey(t.TouchLayer))
						{
							int pl = 0;
							// pl is the button's position in push_layer_ and selects the paired
							// badge layer. Since push_list_ keys come from push_layer_, the
							// ContainsKey check guarantees a match.
							for(pl = 0; pl < push_layer_.Length; pl++)
							{
								if(push_layer_[pl] == t.TouchLayer)
								{
									break;
								}
							}
							aep[push_layer_push[pl]].Visible = t.Disp ? push_list_[t.TouchLayer] : false;
						}
					}
				}
			}
			aep["Name"].String			= UserData.Root.UserName;	// user 名.
			aep["LV"].String			= UserLevelStr.SetText(UserData.Root.UserLevel);	// user レベル.
			aep["SG"].String			= HoldGirlStr.SetText(UserData.Girls.HOLDER_CNT, UserData.Girls.HOLDER_MAX);
			aep["GG"].String			= HoldRobotStr.SetText(UserData.Robots.HOLDER_CNT, UserData.Robots.HOLDER_MAX);
			// Entry i of Types is formatted with ResourceStr[i].
			for(int i=0; i<UserData.Resource.Types.Length; i++)
			{
				var word = UserData.Resource.Types[i];
				aep[word].String = ResourceStr[i].SetText(UserData.Resource[word].Now);
				// A count below its Max stays white; at or above Max it takes a fixed highlight
				// color.
				if(UserData.Resource[word].Now < UserData.Resource[word].Max)
				{
					aep[word].Color = ColorEx.White;
				}
				else
				{
					aep[word].Color = new ColorEx(0xFFFF00FFu);
				}
			}
			aep["StarBatch"].String		= StarBadgeStr.SetText(UserData.Root.StarBatchDisp);
			aep["Credits"].String		= CreditStr.SetText(UserData.Root.Credit);
			// The bar layer is wrapped in an AeLayerGauge on the first frame and stored back, so
			// later frames reuse the wrapper and can set Rate.
			if(!(aep["CookEffectBar"] is AeLayerGauge))
			{
				aep["CookEffectBar"] = new AeLayerGauge(aep["CookEffectBar"]);
			}
			if(UserData.Root.CookingActive.CheckActive(true))
			{
				int remain = UserData.Root.CookingActive.GetRemainSeconds();
				aep["CookEffectOn"].Visible		= true;
				aep["CookEffectBar"].Visible	= true;
				aep["CookingEffectTime"].String	= CookStr.SetTimeText(remain);
				aep["CookingEffectText"].String	= UserData.Root.CookingActive.Name;
				(aep["CookEffectBar"] as AeLayerGauge).Rate = UserData.Root.CookingActive.GetBarRate(remain);
			}
			else
			{
				aep["CookEffectOn"].Visible		= false;
				aep["CookEffectBar"].Visible	= false;
				aep["CookingEffectTime"].String	= string.Empty;
				aep["CookingEffectText"].String	= string.Empty;
			}
			if(UserData.Root.ExpUp.CheckActive)
			{
				// The shown entry advances after more than 3 seconds have accumulated, and it
				// wraps to 0 at HOLDER_CNT.
				ExpUpTimer += Time.deltaTime;
				if(ExpUpTimer > ExpUpTimerMax)
				{
					ExpUpTimer = 0;
					ExpUpCnt++;
					if(ExpUpCnt >= UserData.Root.ExpUp.HOLDER_CNT)
					{
						ExpUpCnt = 0;
					}
				}

				// Skips inactive entries, and it ends only if at least one entry is active. For
				// example, with three entries where only 0 and 2 are active, moving from 0 lands
				// on 1, which is inactive, so it settles on 2.
				while(!UserData.Root.ExpUp[ExpUpCnt].CheckActive)
				{
					ExpUpCnt++;
					if(ExpUpCnt >= UserData.Root.ExpUp.HOLDER_CNT)
					{
						ExpUpCnt = 0;
					}
				}
				TimeSpan remain = TimeSpan.FromSeconds(UserData.Root.ExpUp[ExpUpCnt].GetRemainSeconds());
				aep["ExpUp"].String				= UserData.Root.ExpUp[ExpUpCnt].TimeText.SetText(remain);
				aep["SpecialEffectIcon"].Visible = true;
				aep["SpecialEffectBase"].Visible = true;
				// The icon image comes from the TOP slot's atlas, so that atlas must already be
				// loaded.
				aep["SpecialEffectIcon"].Texture = data_[(int)TYPE.TOP].atlas[UserData.Root.ExpUp[ExpUpCnt].Icon];
			}
			else
			{
				aep["ExpUp"].String				= string.Empty;
				aep["SpecialEffectIcon"].Visible= false;
				aep["SpecialEffectBase"].Visible= false;
			}

			// Runs only while the TOP player exists, because it writes into that player's layers.
			ConditionCheck();
		}
		// MAIN.
		if(data_[(int)TYPE.MAIN].aeplayer != null)
		{
			AePlayer aep = data_[(int)TYPE.MAIN].aeplayer;
			if(tev_list_ != null) {
				foreach(var t in tev_list_)
				{
					if(t.MenuType == TYPE.MAIN)
					{
						aep[t.TouchLayer].Visible = t.Disp;
						// Effect layers follow Disp only when the MAIN slot plays "Ae/Menu_CCC";
						// for other names they are left as they are.
						if(data_[(int)TYPE.MAIN].ae_name == "Ae/Menu_CCC")
						{
							aep[t.EffectLayer].Visible = t.Disp;
						}
						if(push_list_.ContainsKey(t.TouchLayer))
						{
							int pl = 0;
							for(pl = 0; pl < push_layer_.Length; pl++)
							{
								if(push_layer_[pl] == t.TouchLayer)
								{
									break;
								}
							}
							aep[push_layer_push[pl]].Visible = t.Disp ? push_list_[t.TouchLayer] : false;
						}
					}
				}
			}
		}
	}

	/// <summary>奥.</summary>
	private static void UpdateBack()
	{
		if(data_ == null)
		{
			return;
		}
		if(!Enable)
		{
			return;
		}
		// Each draw pass selects its layer, draws the slots assigned to it, and then restores
		// Layer.MAIN so later drawing lands on the default layer.
		Graphic.SetLayer(Layer.BACK);

		for(int i=0; i<(int)TYPE.MAX; i++)
		{
			if((data_[i].aeplayer != null) && (data_[i].layer == Layer.BACK))
			{
				data_[i].aeplayer.Disp();
			}
		}
		Graphic.SetLayer(Layer.MAIN);
	}

	/// <summary>中.</summary>
	private static void UpdateMain()
	{
		if(data_ == null)
		{
			return;
		}
		if(!Enable)
		{
			return;
		}
		Graphic.SetLayer(Layer.MAIN);

		for(int i=0; i<(int)TYPE.MAX; i++)
		{
			if((data_[i].aeplayer != null) && (data_[i].layer == Layer.MAIN))
			{
				data_[i].aeplayer.Disp();
			}
		}
	}

	/// <summary>手前.</summary>
	private static void UpdateFront()
	{
		if(data_ == null)
		{
			return;
		}
		if(!Enable)
		{
			return;
		}
		Graphic.SetLayer(Layer.FRONT);

		for(int i=0; i<(int)TYPE.MAX; i++)
		{
			if((data_[i].aeplayer != null) && (data_[i].layer == Layer.FRONT))
			{
				data_[i].aeplayer.Disp();
			}
		}
		Graphic.SetLayer(Layer.MAIN);
	}

	private static void ConditionCheck()
	{
		// Shows one icon per team up to TeamListMax, capped at four, and hides the rest.
		for(int i = 0; i < 4; i++)
		{
			if(i < UserData.Root.TeamListMax)
			{
				int cond = UserData.Teams[i].SortieConditionLevel();
				// cond minus one indexes ConditionLevelStr, so SortieConditionLevel must return 1
				// to 3; for example, level 2 selects "Condition_2".
				data_[(int)TYPE.TOP].aeplayer[ConditionCheckStr[i]].Texture = data_[(int)TYPE.TOP].atlas[ConditionLevelStr[cond - 1]];
				data_[(int)TYPE.TOP].aeplayer[ConditionCheckStr[i]].Visible = true;
			}
			else
			{
				data_[(int)TYPE.TOP].aeplayer[ConditionCheckStr[i]].Visible = false;
			}
		}
	}

	/// <summary>メインメニューのタップ解析.</summary>
	public static TEv Tap(bool sortie_check = true)
	{
		// 他シーンへの遷移情報が来ているか.
		TEv tmp_scene = null;

		// While a confirmation is pending, only the message box is read. OK closes it and keeps
		// sTmpData, NO closes it and discards sTmpData, and YES returns the held sortie entry;
		// buttons are not hit-tested until the box closes.
		if(sortie_ready_ != null)
		{
			if(MessageBox.Tap == MessageBox.TAP.OK)
			{
				TouchEffect.Se = "Se/sysse0003";
				MessageBox.Delete();
				sortie_ready_ = null;
			}
			else if(MessageBox.Tap == MessageBox.TAP.NO)
			{
				TouchEffect.Se = "Se/sysse0002";
				MessageBox.Delete();
				Sortie.sTmpData = null;
				sortie_ready_ = null;
			}
			else if (MessageBox.Tap == MessageBox.TAP.YES)
			{
				TouchEffect.Se = "Se/sysse0002";
				MessageBox.Delete();
				tmp_scene = sortie_ready_;
				sortie_ready_ = null;
			}
		}
		else if((tev_list_ != null) && Enable && EnableTap)
		{
			// Entries are tested in array order, and the first enabled, tapped entry wins.
			for(int i=0; i<tev_list_.Length; i++)
			{
				if(tev_list_[i].Enable)
				{
					// The layer is looked up in the slot named by MenuType; a null layer counts as
					// not tapped.
					AeLayer l = data_[(int)tev_list_[i].MenuType].aeplayer[tev_list_[i].TouchLayer];
					if((l != null) && l.Tap)
					{
						if((tev_list_[i].TouchLayer == "ReSortieButton") && (Sortie.sReSortieData != null))
						{
							Sortie.sReSortieData.Enable = true;
						}
						// With sortie_check true and sortie data held, a SortieButton tap opens
						// the three-button box instead, and Tap returns null this frame.
						if(sortie_check && (Sortie.sTmpData != null) && (tev_list_[i].TouchLayer == "SortieButton"))
						{
							MessageBox.Create(MessageBox.STYLE.TEXT_YESNOOK);
							MessageBox.Text = OriginData.SysTexts["SORTIE_READY_CONFIRM"];
							MessageBox.LabelYes = OriginData.SysTexts["SORTIE_READY_YES"];
							MessageBox.LabelNo = OriginData.SysTexts["SORTIE_READY_NO"];
							MessageBox.LabelOk = OriginData.SysTexts["SORTIE_READY_CANCEL"];
							MessageBox.Disp(true);
							sortie_ready_ = tev_list_[i];
						}
						else
						{
							tmp_scene = tev_list_[i];
							if(tmp_scene.TapAction != null)
							{
								tmp_scene = tmp_scene.TapAction(tmp_scene, tmp_scene.NowScene);
							}
						}
						// Set after TapAction runs, so it overwrites any Se that the hook
						// assigned.
						TouchEffect.Se = "Se/sysse0011";
						break;
					}
				}
			}
		}
		return tmp_scene;
	}

	/// <summary>数字文字列チェッカー.</summary>
	private class NumStringChecker
	{
		private string	mFormat;		//!< フォーマット.
		/// <summary>
		/// Starts as {0, 0}, so a first SetText(0) returns the constructor's text without
		/// reformatting.
		/// </summary>
		private int[]	mNum = new int[2];	//!< 数値.
		private string	mText;			//!< 文字列.

		public NumStringChecker(string format, bool time = false)
		{
			mFormat	= format;
			if(time)
			{
				// A time checker starts with tick-zero text, for example "0:00:00" for "H:mm:ss".
				mText	= new DateTime(0).ToString(mFormat);
			}
			else
			{
				mText	= string.Format(format, mNum[0], mNum[1]);
			}
		}

		/// <summary>
		/// Reformats only when either number differs from the cached pair; a format with a single
		/// placeholder ignores the second number.
		/// </summary>
		public string SetText(int num1 = 0, int num2 = 0)
		{
			bool diff = false;
			if(mNum[0] != num1)
			{
				mNum[0] = num1;
				diff = true;
			}
			if(mNum[1] != num2)
			{
				mNum[1] = num2;
				diff = true;
			}

			if(diff)
			{
				mText = string.Format(mFormat, mNum[0], mNum[1]);
			}

			return mText;
		}

		public string SetTimeText(int seconds)
		{
			bool diff = false;
			if(mNum[0] != seconds)
			{
				mNum[0] = seconds;
				diff = true;
			}

			if(diff)
			{
				// The result is the clock time that many seconds after midnight, so it wraps at
				// one day.
				mText	= new DateTime(0).AddSeconds(mNum[0]).ToString(mFormat);
			}

			return mText;
		}
	}
};
