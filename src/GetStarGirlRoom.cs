/*
 * Presents one obtained girl with three animations, a portrait, a status panel, a voice and typed
 * text. ResourceLoad starts asynchronous loads that fill mAe and mAtlas through callbacks, and
 * DispStart needs them finished before it fills the layers and holds the animations paused.
 * UpdateMain draws every frame and, while IsActive, runs a state machine: the effect plays, then
 * the main animation, voice, status and text, and a last tap sets ChangeRoom to NextRoom.
 */
using UnityEngine;
using Garrimex;

/// <summary>
/// The GetStarGirl screen as a room of Gacha and MissionMap: shows GetGirl once, then changes to
/// NextRoom. GetGirl, IsNew and NextRoom must be set before the room opens.
/// </summary>
public class GetStarGirlRoom : BaseRoom
{
	enum AEDATA
	{
		GET,
		EFFECT,
		STATUS,
		MAX,
	};

	enum ATLASDATA
	{
		GIRL,
		STATUS,
		MAX,
	};

	/// <summary>
	/// States run INIT, READY, WAIT, TAP_WAIT, END in that order; NONE is only the value before
	/// DispStart.
	/// </summary>
	enum STATE
	{
		NONE,
		INIT,
		READY,
		WAIT,
		TAP_WAIT,
		END,
	};

	public  static int				NextRoom					= -1;
	public  static HoldGirl			GetGirl						= null;
	public  static bool				IsNew						= false;

	private STATE					mState;
	private Atlas[]					mAtlas						= null;
	private string					mGID						= null;
	private TextReader				mTextReader					= null;
	private AeLayerText				mAdvTextLayer				= null;

	// 初期化
	protected override void Init() {
	}

	// 終了
	protected override void Quit() {
	}

	// リソース ロード
	public override void ResourceLoad()
	{
		mGID	= GetGirl.GID;
		mAe		= new AePlayer[(int)AEDATA.MAX];
		mAtlas	= new Atlas[(int)ATLASDATA.MAX];

		// The voice data loaded here supplies the line text DispStart reads, and ResourceDelete
		// clears it by the same id.
		DataVoices.LoadAsync(mGID);

		Loader.AePlayer.CreateAsync("Ae/GetStarGirls", "Atlas/GetStarGirls", (AePlayer ae) => { mAe[(int)AEDATA.GET] = ae; });
		Loader.AePlayer.CreateAsync("Ae/GetStarGirlsEffect", "Atlas/GetStarGirls", (AePlayer ae) => { mAe[(int)AEDATA.EFFECT] = ae; });
		Loader.AePlayer.CreateAsync("Ae/GetStarGirlsStatus", "Atlas/GetStarGirls", (AePlayer ae) => { mAe[(int)AEDATA.STATUS] = ae; });

		Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(mGID), (Atlas atlas) => { mAtlas[(int)ATLASDATA.GIRL] = atlas; });
		Loader.Atlas.CreateAsync("Atlas/GetStarGirls", (Atlas atlas) => { mAtlas[(int)ATLASDATA.STATUS] = atlas; });
	}

	public override void ResourceDelete()
	{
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
		}
		mAe		= null;
		mAtlas	= null;

		if (mGID != null)
		{
			DataVoices.Clear(mGID);
			mGID = null;
		}
	}

	// 開始
	public override void DispStart()
	{
		MainMenu.TEvParam("ReturnButton", false, false, false);

		DataGirl dg = OriginData.Girls[mGID];
		string adv_text = DataVoices.List[mGID]["RBY_SG_GET"].Text;

		mTextReader = new TextReader(adv_text, 10.0f, null);
		// The reader starts held, so no text advances until READY releases it after the effect
		// ends.
		mTextReader.IsStop = true;

		mAe[(int)AEDATA.GET]["GirlsPos"] = mAtlas[(int)ATLASDATA.GIRL][0];
		mAe[(int)AEDATA.GET]["TypePos"].String = OriginData.RobotTypeLabelName(dg.RobotType);
		mAe[(int)AEDATA.GET]["NamePos"].String = dg.Name;
		mAdvTextLayer = mAe[(int)AEDATA.GET]["AdvPos"] as AeLayerText;
		mAe[(int)AEDATA.GET]["GetFont01"].Visible = IsNew;

		SetStatus(mAe[(int)AEDATA.STATUS], GetGirl); // ステータスの設定

		mAe[(int)AEDATA.GET].Play();
		mAe[(int)AEDATA.GET].Loop = false;
		// Each animation is started and paused at once, so it is set up but still until the state
		// machine unpauses it.
		mAe[(int)AEDATA.GET].Pause = true;

		mAe[(int)AEDATA.EFFECT].Play();
		mAe[(int)AEDATA.EFFECT].LoopCount = 1;
		mAe[(int)AEDATA.EFFECT].Pause = true;

		mState = STATE.INIT;
		SetActive(true);
	}

	// 終了
	public override void DispEnd()
	{
		SetActive(false);
	}

	// 開始
	public override void UpdateStart()
	{
		IsActive = true;
		ChangeRoom = -1;
	}

	// 終了
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	protected override void UpdateMain()
	{
		// ResourceDelete sets mAe to null, so an update after it returns here.
		if (!gameObject.activeSelf || mAe == null)
		{
			return;
		}

		// 描画
		Graphic.SetLayer(Layer.FRONT);
		mAe[(int)AEDATA.GET].Disp();
		mAe[(int)AEDATA.EFFECT].Disp();
		mAe[(int)AEDATA.STATUS].Disp();
		Graphic.SetLayer(Layer.MAIN);

		// Drawing comes before this check, so the screen keeps drawing after the last tap sets
		// IsActive false.
		if (!IsActive)
		{
			return;
		}

		if (Garrimex.Touch.CheckTap() == true)
		{
			mTextReader.Skip();
		}
		mTextReader.Update();
		mAdvTextLayer.Str = mTextReader.DispText;

		switch (mState)
		{
		case STATE.INIT:
			mAe[(int)AEDATA.EFFECT].Pause = false;
			mState = STATE.READY;
			SePlayer.Play("Se/sysse0048");
			break;

		case STATE.READY:
			// The main animation, text, voice and status panel all wait for the effect to reach
			// its end.
			if (mAe[(int)AEDATA.EFFECT].EndFrame)
			{
				mAe[(int)AEDATA.GET].Pause = false;
				mTextReader.IsStop = false;
				SoundUtil.PlayGirlsVoice(mGID, "RBY_SG_GET");
				mAe[(int)AEDATA.STATUS].Play();
				mState = STATE.WAIT;
			}
			break;

		case STATE.WAIT:
			if (mTextReader.IsEnd)
			{
				mState = STATE.TAP_WAIT;
			}
			break;

		case STATE.TAP_WAIT:
			// Touch.End, so the tap that finished the text does not also close the screen.
			if (Garrimex.Touch.End() == true)
			{
				SePlayer.Play("Se/sysse0002");
				mState = STATE.END;
				IsActive = false;
				ChangeRoom = NextRoom;
			}
			break;

		case STATE.END:
			break;
		}
	}

	/// <summary>
	/// For each status key the shown value is base plus bonus and the rank comes from the maximum;
	/// the two gauge layers replace the atlas layers, keep their texture and show base and base
	/// plus bonus against the maximum, so v1 60, v2 15 and v3 100 give rates 0.6 and 0.75.
	/// </summary>
	private void SetStatus(AePlayer ae, HoldGirl girl)
	{
		foreach (string key in girl.DicStatus.Keys)
		{
			int		v1 = girl.DicStatus[key]();
			int		v2 = girl.DicBonusStatus[key]();
			int		v3 = girl.DicMaxStatus[key]();

			ae[key].String = (v1 + v2).ToString();
			ae[key + "Max"].String = v3.ToString();
			ae[key + "Rank"] = mAtlas[(int)ATLASDATA.STATUS]["StaRank" + GameCalc.GirlParameterRank(key, v3).ToString("00")];
			ae[key + "GrowBar"] = new AeLayerGauge((ae[key + "GrowBar"] as AeLayerAtlas).Tex);
			(ae[key + "GrowBar"] as AeLayerGauge).Rate = (float)v1 / (float)v3;
			ae[key + "PlusBar"] = new AeLayerGauge((ae[key + "PlusBar"] as AeLayerAtlas).Tex);
			(ae[key + "PlusBar"] as AeLayerGauge).Rate = (float)(v1 + v2) / (float)v3;
		}
	}
}
