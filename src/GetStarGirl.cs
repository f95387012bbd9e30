/*
 * Presents one obtained girl per scene load, reloading itself for each entry of GetGirl and then
 * loading NextScene. Start requests voices, animations and atlases asynchronously. UpdateMain
 * waits for loading, calls Init to fill the animations with the girl's type, name, portrait, line
 * and stats, then fades in and registers UpdateGame as a Task. UpdateGame draws the animations and
 * plays the effect, then the voice and the scrolling line. It then waits for a touch and sets
 * mStep to END, which UpdateMain turns into a fade-out and the next scene load.
 */
using UnityEngine;
using System.Collections.Generic;
using Garrimex;
using Touch = Garrimex.Touch;
using static Garrimex.Text;

public class GetStarGirl : BaseScene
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

	enum STEP
	{
		NONE,
		INIT,
		FIN,
		GAME,
		END,
		FOUT,
		QUIT,
	};

	enum STATE
	{
		NONE,
		INIT,
		READY,
		WAIT,
		TAP_WAIT,
		END,
	};

	/// <summary>
	/// Read only after the last girl in GetGirl has been shown.
	/// </summary>
	public static string NextScene = string.Empty;

	/// <summary>
	/// Static so its value survives the reload at QUIT and selects the next girl; it is reset to 0
	/// after the last one.
	/// </summary>
	private static int				GirlIndex					= 0;
	/// <summary>
	/// Both arrays are read at GirlIndex, so IsNew needs at least as many entries as GetGirl before
	/// this scene starts.
	/// </summary>
	public  static HoldGirl[]		GetGirl						= null;
	public  static bool[]			IsNew						= null;

	private STEP					mStep;
	private STATE					mState;
	private AePlayer[]				mAe							= null;
	private Atlas[]					mAtlas						= null;
	private Task					mTask						= null;
	private bool					mUseLoader					= false;
	private string					mTypeText					= string.Empty;
	private string					mNameText					= string.Empty;
	private string					mAdvText					= string.Empty;
	private float					mWaitTimer;
	private TextReader				mTextReader					= null;
	private AeLayerText				mAdvTextLayer				= null;
	private Environment[]			mTextEnv					= new Environment[3] { new Environment(24, TextAlignment.Left, -1, 1.0f, true), new Environment(48, TextAlignment.Left, -1, 1.0f, true), new Environment(48, TextAlignment.Left, -1, 1.0f, true) };


	// Use this for initialization
	void Start()
	{
		mStep						= STEP.INIT;
		mState						= STATE.INIT;
		mUseLoader					= false;

		mTextEnv[0].SpacingY = 8.0f;
		mTextEnv[1].SpacingY = 8.0f;
		mTextEnv[2].SpacingY = 8.0f;

		mAe			= new AePlayer[(int)AEDATA.MAX];
		mAtlas		= new Atlas[(int)ATLASDATA.MAX];

		// Voices are loaded here because Init reads this girl's RBY_SG_GET text from
		// DataVoices.List.
		DataVoices.LoadAsync(GetGirl[GirlIndex].GID);

		Loader.AePlayer.CreateAsync("Ae/GetStarGirls", "Atlas/GetStarGirls", delegate(AePlayer ae)
			{
				mAe[(int)AEDATA.GET] = ae;
			});
		Loader.AePlayer.CreateAsync("Ae/GetStarGirlsEffect", "Atlas/GetStarGirls", delegate(AePlayer ae)
			{
				mAe[(int)AEDATA.EFFECT] = ae;
			});
		Loader.AePlayer.CreateAsync("Ae/GetStarGirlsStatus", "Atlas/GetStarGirls", delegate(AePlayer ae)
			{
				mAe[(int)AEDATA.STATUS] = ae;
			});

		// The girl's full atlas is requested without a callback; Init fetches it later with
		// Loader.Atlas.Create.
		Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(GetGirl[GirlIndex].GID));
		Loader.Atlas.CreateAsync("Atlas/GetStarGirls", delegate(Atlas atlas)
			{
				mAtlas[(int)ATLASDATA.STATUS] = atlas;
			});
	}
	
	public override void OnDestroy()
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
		mAe = null;

		if (mAtlas != null)
		{
			for (int i = 0; i < mAtlas.Length; i++)
			{
				if (mAtlas[i] != null)
				{
					mAtlas[i] = null;
				}
			}
		}
		mAtlas = null;

		if (mTask != null)
		{
			mTask.Clear();
			mTask = null;
		}

		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		switch (mStep)
		{
		case STEP.INIT:
			// Init dereferences every player and atlas slot, so it waits until the loader is idle.
			if (BaseLoader.IsBusy)
			{
				break;
			}

			Init();

			Loader.AeBinary.Clear(true);
			Loader.Prefab.Clear(true);
			Loader.Param.Clear(true);

			Fade.In(0.5f);
			// From here on UpdateGame does the work through the Task, and UpdateMain idles in GAME
			// until UpdateGame sets mStep to END.
			mTask = new Task(UpdateGame, Priority.USER_BATTLE_INFOMATION);
			mStep = STEP.FIN;
			break;

		case STEP.FIN:
			if (Fade.Check() == false)
			{
				mStep = STEP.GAME;
			}
			break;

		case STEP.GAME:
			break;

		case STEP.END:
			// When mUseLoader is false a fade-out is started. Otherwise FOUT goes ahead as soon as
			// Fade.Check reports no fade running, and it shows tips on the loader screen.
			if (mUseLoader == false)
			{
				Fade.Out(0.5f);
			}

			mStep = STEP.FOUT;
			break;

		case STEP.FOUT:
			if (Fade.Check() == false)
			{
				mTask.Clear();
				mTask = null;

				if (mUseLoader)
				{
					Loader.Screen.OnTips(OriginData.GetTips());
				}

				mStep = STEP.QUIT;
			}
			break;

		case STEP.QUIT:
			DataVoices.Clear(GetGirl[GirlIndex].GID);

			GirlIndex++;
			// With three girls, the index goes 0→1 and 1→2 with a reload of this scene each time.
			// At 3 it equals the length, so it resets to 0 and NextScene loads.
			if (GirlIndex == GetGirl.Length)
			{
				GirlIndex = 0;
				SceneManager.LoadScene(NextScene);
				mStep = STEP.NONE;
			}
			else
			{
				SceneManager.LoadScene("GetStarGirl");
				mStep = STEP.NONE;
			}
			break;
		}
	}

	private void Init()
	{
		DataGirl dg = OriginData.Girls[GetGirl[GirlIndex].GID];
		mTypeText = OriginData.RobotTypeLabelName(dg.RobotType);
		mNameText = dg.Name;
		mAdvText = DataVoices.List[GetGirl[GirlIndex].GID]["RBY_SG_GET"].Text;

		mTextReader = new TextReader(mAdvText, 10.0f, null);
		mTextReader.IsStop = true;

		mAtlas[(int)ATLASDATA.GIRL] = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(GetGirl[GirlIndex].GID));

		// The first sprite of the girl's atlas is placed into the portrait layer.
		mAe[(int)AEDATA.GET]["GirlsPos"] = mAtlas[(int)ATLASDATA.GIRL][0];
		mAe[(int)AEDATA.GET]["TypePos"].String = mTypeText;
		mAe[(int)AEDATA.GET]["NamePos"].String = mNameText;
		mAdvTextLayer = mAe[(int)AEDATA.GET]["AdvPos"] as AeLayerText;
		// The GetFont01 layer shows only for girls whose IsNew entry is set.
		mAe[(int)AEDATA.GET]["GetFont01"].Visible = IsNew[GirlIndex] ? true : false;

		SetStatus(mAe[(int)AEDATA.STATUS], GetGirl[GirlIndex]); // ステテスの設定

		// GET and EFFECT are started and then paused at once, so they wait until UpdateGame
		// releases them. EFFECT is limited to one loop so that READY can detect its EndFrame.
		mAe[(int)AEDATA.GET].Play();
		mAe[(int)AEDATA.GET].Loop = false;
		mAe[(int)AEDATA.GET].Pause = true;

		mAe[(int)AEDATA.EFFECT].Play();
		mAe[(int)AEDATA.EFFECT].LoopCount = 1;
		mAe[(int)AEDATA.EFFECT].Pause = true;
	}

	private void UpdateGame()
	{
		// 描画
		Graphic.SetLayer(Layer.FRONT);
		mAe[(int)AEDATA.GET].Disp();
		mAe[(int)AEDATA.EFFECT].Disp();
		mAe[(int)AEDATA.STATUS].Disp();
		Graphic.SetLayer(Layer.MAIN);

		if (Touch.CheckTap() == true)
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
			// The voice, text scroll and status animation begin only after the one-shot effect has
			// finished.
			if (mAe[(int)AEDATA.EFFECT].EndFrame)
			{
				mAe[(int)AEDATA.GET].Pause = false;
				// With the timer at 0, the first WAIT frame already drops it below zero, so WAIT
				// ends as soon as the text reader reports IsEnd.
				mWaitTimer = 0.0f;
				mTextReader.IsStop = false;
				SoundUtil.PlayGirlsVoice(GetGirl[GirlIndex].GID, "RBY_SG_GET");
				mAe[(int)AEDATA.STATUS].Play();
				mState = STATE.WAIT;
			}
			break;

		case STATE.WAIT:
			if (Touch.CheckTap() == true)
			{
				mTextReader.Skip();
			}
			mTextReader.Update();
			mAe[(int)AEDATA.GET]["AdvPos"].String = mTextReader.DispText;

			mWaitTimer -= Time.deltaTime;
			if (mWaitTimer < 0.0f && mTextReader.IsEnd)
			{
				mState = STATE.TAP_WAIT;
			}
			break;

		case STATE.TAP_WAIT:
			if (Touch.End() == true)
			{
				SePlayer.Play("Se/sysse0002");
				mState = STATE.END;
				// mStep is changed from inside the task; UpdateMain acts on it in its END case.
				mStep = STEP.END;
			}
			break;

		case STATE.END:
			break;
		}
	}

	private void SetStatus(AePlayer ae, HoldGirl girl)
	{
		// For each stat, v1 is the base, v2 the bonus and v3 the maximum. With v1=30, v2=10,
		// v3=100 the text shows "40" with max "100", the grow bar rate is 0.3 and the plus bar
		// rate is 0.4. The rank sprite name uses a two-digit rank, e.g. StaRank03.
		foreach (string key in girl.DicStatus.Keys)
		{
			int		v1 = girl.DicStatus[key]();
			int		v2 = girl.DicBonusStatus[key]();
			int		v3 = girl.DicMaxStatus[key]();

			ae[key].String = (v1 + v2).ToString();
			ae[key + "Max"].String = v3.ToString();
			ae[key + "Rank"] = mAtlas[(int)ATLASDATA.STATUS]["StaRank" + GameCalc.GirlParameterRank(key, v3).ToString("00")];
			// The atlas layer is replaced by a gauge layer built from that layer's texture, so its
			// Rate can be set on the next line.
			ae[key + "GrowBar"] = new AeLayerGauge((ae[key + "GrowBar"] as AeLayerAtlas).Tex);
			(ae[key + "GrowBar"] as AeLayerGauge).Rate = (float)v1 / (float)v3;
			ae[key + "PlusBar"] = new AeLayerGauge((ae[key + "PlusBar"] as AeLayerAtlas).Tex);
			(ae[key + "PlusBar"] as AeLayerGauge).Rate = (float)(v1 + v2) / (float)v3;
		}
	}
}
