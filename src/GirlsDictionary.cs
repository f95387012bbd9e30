/*
 * Shows a swipeable character profile page and a full-screen view of the same character's picture
 * with pinch zoom and drag. Load queues six asynchronous loads whose callbacks each set a flag,
 * and LoadCheck raises IsLoadComplete once all are set; Init must follow it, since it builds the
 * two-page slider from the loaded players and embeds the card players into them. The slide
 * callbacks move Index around the Girls list, fill the incoming page, load that character's voice
 * data and card atlas, and free the previous character's. Main runs the state per frame (MAIN for
 * paging and voice, FULL for the zoomed image), Disp draws to match, and DispOn and DispOff enter
 * and leave.
 */
using UnityEngine;
using System.Collections.Generic;

public class GirlsDictionary
{
	// const
	private const float MAX_SCALE = 3.0f;

	// Member
	private enum LOAD
	{
		/// <summary>
		/// Length sizes mRecourceLoad, giving one flag for each of the six loads.
		/// </summary>
		ATLAS_CARD = 0,
		AE_BASE1,
		AE_BASE2,
		AE_CARD1,
		AE_CARD2,
		AE_FULL,
		Length,
	}
	/// <summary>
	/// MAIN and NEXT are the two slider pages, GIRL and GIRL_N are the card players embedded in
	/// them, and FULL is the full-screen view; MAX (5) sizes mAe.
	/// </summary>
	private enum AE
	{
		MAIN = 0,
		NEXT,
		GIRL,
		GIRL_N,
		FULL,
		MAX,
	}

	private bool[] mRecourceLoad;

	// プロパティ定義
	public List<BookGirl> Girls { get; set; }
	public int Index { get; set; }
	public bool IsActive { get; private set; }
	public bool IsSetOk { get; private set; }
	public bool IsLoadComplete { get; set; }
	public bool IsSwipe { get; set; }
	public bool Lock { get; set; }
	public bool IsSlide
	{
		get
		{
			return mSlidePage != null ? mSlidePage.IsSlide : false;
		}
	}
	public bool IsFullMode
	{
		get
		{
			return (mState == STATE.FULL);
		}
	}

	//--------------------------------
	private enum STATE
	{
		NONE = 0,
		MAIN,
		FULL,
	}
	private STATE mState = STATE.NONE;

	private Garrimex.Atlas mCardAtlas;
	private Garrimex.AePlayer[] mAe;
	private UISlidePage mSlidePage;
	private BookGirl mPrevGirl;
	/// <summary>
	/// Disp draws nothing until Init has run.
	/// </summary>
	private bool bInit = false;
	private string mVoiceGirl;
	private bool mVoicePlayed;
	/// <summary>
	/// Seconds since SetGirl, counted only while idle; the voice plays automatically once it
	/// reaches 1.0.
	/// </summary>
	private float mTimeCount;

	private bool mIsPinching;
	/// <summary>
	/// Reset to 0 on entering FULL; the first pinch frame multiplies 0 and the clamp lifts it to
	/// 1.0, so zooming starts from unscaled.
	/// </summary>
	private float mPinchScale;
	private float mMoveX;
	private float mMoveY;
	private Garrimex.Rect mFullRect;
	private Texture mMaskTex;
	//----------------------------------------------------
	// 公開関数
	//----------------------------------------------------
	/// <summary>
	/// ロード開始
	/// </summary>
	public void Load()
	{
		IsLoadComplete = false;
		BaseLoader.EnableGauge = false;

		mRecourceLoad = new bool[(int)LOAD.Length];

		mAe = new Garrimex.AePlayer[(int)AE.MAX];

		// Every callback sets its own flag and rechecks, so completion does not depend on the
		// order the loads finish in.
		Loader.Atlas.CreateInsertAsync("Atlas/GirlsCardAE", (atlas) =>
		{
			mCardAtlas = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_CARD] = true;
			LoadCheck();
		},
		true, true);

		// The same asset is loaded twice to get two independent pages for the slider.
		Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionarySG", "Atlas/SubMenu/Dictionary",
		(ap) =>
		{
			mAe[(int)AE.MAIN] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE1] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionarySG", "Atlas/SubMenu/Dictionary",
		(ap) =>
		{
			mAe[(int)AE.NEXT] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE2] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateInsertAsync("Ae/GirlsCardAE", "Atlas/GirlsCardAE",
		(ap) =>
		{
			mAe[(int)AE.GIRL] = ap;
			mRecourceLoad[(int)LOAD.AE_CARD1] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateInsertAsync("Ae/GirlsCardAE", "Atlas/GirlsCardAE",
		(ap) =>
		{
			mAe[(int)AE.GIRL_N] = ap;
			mRecourceLoad[(int)LOAD.AE_CARD2] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionarySGImage", "Atlas/SubMenu/Dictionary",
		(ap) =>
		{
			mAe[(int)AE.FULL] = ap;
			mRecourceLoad[(int)LOAD.AE_FULL] = true;
			LoadCheck();
		});

		// Loaded synchronously, so it has no flag in mRecourceLoad.
		mMaskTex = Resources.Load("PkgPrefab/ScrollView/mask") as Texture;
	}
	private void LoadCheck()
	{
		bool isLoad = true;
		// Because every callback calls this, only the last one to arrive sees all six flags set.
		for (int i = 0; (int)LOAD.Length > i; i++)
		{
			if (mRecourceLoad[i] == false)
			{
				isLoad = false;
			}
		}

		IsLoadComplete = isLoad;
	}

	/// <summary>
	/// ガールロード開始
	/// </summary>
	/// <param name="gid"></param>
	public void GirlLoadAsync(string gid, Garrimex.AePlayer ae = null)
	{
		// Without a player the current slider page is filled.
		if (ae == null)
		{
			ae = mSlidePage.Now;
		}
		BaseLoader.EnableGauge = false;

		// Cached voice data sets the text at once; otherwise the text is blanked, playback stopped
		// and auto-play re-armed until the data arrives.
		if (DataVoices.List.ContainsKey(gid))
		{
			ae["DetailText"].String = DataVoices.List[gid]["STAT_CHK"].Text;
		}
		else
		{
			ae["DetailText"].String = string.Empty;
			mVoicePlayed = false;
			VoicePlayer.Stop();
			DataVoices.LoadInsertAsync(gid, () =>
			{
				ae["DetailText"].String = DataVoices.List[gid]["STAT_CHK"].Text;
				Loader.Param.Clear();
			});
		}

		mVoiceGirl = gid;

		// The frame is built from the shared card atlas now, while the character's own card
		// texture is swapped in when its atlas arrives.
		SetGirlsCard(Girls[Index], (ae["GirlsCardAE"] as Garrimex.AeLayerAe).Ae, mCardAtlas);
		Loader.Atlas.CreateInsertAsync(OriginData.GirlsToCardAtlasId(gid), (atlas) =>
		{
			(ae["GirlsCardAE"] as Garrimex.AeLayerAe).Ae["GirlsCard"].Texture = atlas[0];
			mSlidePage.Now["GirlsCardAE"].Visible = true;
		},
		true, true);
	}

	/// <summary>
	/// Voice data is always cleared, but the atlas and graphics caches only when the card atlas has
	/// finished loading.
	/// </summary>
	public void GirlDelete(string gid)
	{
		DataVoices.Clear(gid);
		string atlasName = OriginData.GirlsToCardAtlasId(gid);
		Loader.Atlas atlas = Loader.Atlas.FindData(atlasName);
		if (atlas != null && atlas.IsLoaded)
		{
			Loader.Atlas.Clear(atlasName);
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
		}
	}

	/// <summary>
	/// 解放
	/// </summary>
	public void Delete()
	{
		// Only the players are released here; atlases loaded by this class are cleared elsewhere.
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

		mSlidePage = null;
		mMaskTex = null;
		IsLoadComplete = false;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="parent"></param>
	public void Init(Transform parent)
	{
		IsSetOk = true;
		mSlidePage = new UISlidePage(mAe[(int)AE.MAIN], mAe[(int)AE.NEXT], null, 30.0f,0.7f);

		// Index wraps forward: with 3 entries, Index 2 becomes 3, which equals Count and resets to
		// 0.
		mSlidePage.OnSlideLeft = () =>
		{
			mPrevGirl = Girls[Index];
			Index++;
			if (Girls.Count == Index)
			{
				Index = 0;
			}
			Garrimex.AePlayer next = mSlidePage.Next;
			GirlLoadAsync(Girls[Index].GID, next);
			SetGirl(mSlidePage.Next, Girls[Index]);
			SePlayer.Play("Se/sysse0009");
		};

		// Index wraps backward: with 3 entries, Index 0 becomes -1 and is set to 2.
		mSlidePage.OnSlideRight = () =>
		{
			mPrevGirl = Girls[Index];
			Index--;
			if (0 > Index)
			{
				Index = Girls.Count - 1;
			}
			Garrimex.AePlayer next = mSlidePage.Next;
			GirlLoadAsync(Girls[Index].GID, next);			
			SetGirl(mSlidePage.Next, Girls[Index]);
			SePlayer.Play("Se/sysse0009");
		};

		// Frees the previous character's voice data and card atlas unless the slide ended on the
		// same character; with one entry, Index wraps back to 0 and nothing is cleared.
		mSlidePage.OnSlideEnd = () =>
		{
			if (mPrevGirl != null)
			{
				mSlidePage.Next["GirlsCardAE"].AePlayer["GirlsCard"].Texture = null;
				if (mPrevGirl.GID != Girls[Index].GID)
				{
					DataVoices.Clear(mPrevGirl.GID);
					Loader.Atlas.Clear(OriginData.GirlsToCardAtlasId(mPrevGirl.GID));
				}
				Garrimex.Graphic.Clear();
				Garrimex.Memory.Clear();
			}
		};

		// The card players are started before being embedded as layers of the two pages.
		mAe[(int)AE.GIRL].Play();
		mAe[(int)AE.GIRL_N].Play();


		mAe[(int)AE.MAIN]["GirlsCardAE"] = new Garrimex.AeLayerAe(mAe[(int)AE.GIRL]);
		mAe[(int)AE.NEXT]["GirlsCardAE"] = new Garrimex.AeLayerAe(mAe[(int)AE.GIRL_N]);

		// The main page's card stays hidden until GirlLoadAsync's atlas callback makes it visible.
		mAe[(int)AE.MAIN]["GirlsCardAE"].Visible = false;

		// The full view's display area is replaced by the masked, zoomable layer defined below.
		mAe[(int)AE.FULL]["DisplayArea"] = new AeLayerFull(mMaskTex);

		bInit = true;
	}

	/// <summary>
	/// 表示変更
	/// </summary>
	private void SetGirl(Garrimex.AePlayer _ae, BookGirl _girl)
	{
		DataGirl girlData = OriginData.Girls[_girl.GID];

		_ae["Name"].String = girlData.Name;
		_ae["Class"].String = OriginData.GirlsClass[OriginData.Girls[_girl.GID].StarClass].Name + " " + OriginData.RobotTypeLabelName(girlData.RobotType);
		_ae["CastName"].String = "CV." + girlData.CV;
		_ae["Special"].String = OriginData.StarWeapons[girlData.SpArms[0]].Name;
		_ae["SpecialText"].String = OriginData.StarWeapons[girlData.SpArms[0]].Text;
		// An age of 0 or less hides the whole age row, label and lines included; height below does
		// the same.
		if (0 >= girlData.Age)
		{
			_ae["PloFont_Age"].Visible = false;
			_ae["Line1_1"].Visible = false;
			_ae["Line1_2"].Visible = false;
			_ae["Age"].String = string.Empty;

		}
		else
		{
			_ae["PloFont_Age"].Visible = true;
			_ae["Line1_1"].Visible = true;
			_ae["Line1_2"].Visible = true;
			_ae["Age"].String = string.Format(OriginData.SysTexts["DICTIONARY_GIRL_AGE"], girlData.Age);
		}

		if (0 >= girlData.Height)
		{
			_ae["PloFont_Height"].Visible = false;
			_ae["Line2_1"].Visible = false;
			_ae["Line2_2"].Visible = false;
			_ae["Height"].String = string.Empty;
		}
		else
		{
			_ae["PloFont_Height"].Visible = true;
			_ae["Line2_1"].Visible = true;
			_ae["Line2_2"].Visible = true;
			_ae["Height"].String = girlData.Height + "cm";
		}

		// The literal "NONE" marks a character without a constellation and hides that row.
		if ("NONE" == girlData.StarSystem)
		{
			_ae["PloFont_Constellation"].Visible = false;
			_ae["Line3_1"].Visible = false;
			_ae["Line3_2"].Visible = false;
			_ae["Constellation"].String = string.Empty;
		}
		else
		{
			_ae["PloFont_Constellation"].Visible = true;
			_ae["Line3_1"].Visible = true;
			_ae["Line3_2"].Visible = true;
			_ae["Constellation"].String = girlData.StarSystem;
		}

		(_ae["GirlsCardAE"] as Garrimex.AeLayerAe).Ae.Play();

		// Restarting the timer delays the automatic voice by one second on the new character.
		mTimeCount = 0.0f;
		// Sets the 4 bit of the entry's Flag while leaving the other bits as they are.
		_girl.Flag |= 4;
	}

	/// <summary>
	/// メイン
	/// </summary>
	public void Main()
	{
		switch (mState)
		{
		case STATE.NONE:
			break;
		case STATE.MAIN:
			mSlidePage.Lock = Lock;
			mSlidePage.Update();
			// The timer only advances while the voice has not played; playback also waits for the
			// voice data to be loaded.
			if (!mSlidePage.IsSlide)
			{
				if (!mVoicePlayed)
				{
					if (mTimeCount >= 1.0f && DataVoices.List.ContainsKey(mVoiceGirl))
					{
						VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mVoiceGirl]["STAT_CHK"].Voice, mVoiceGirl));
						mVoicePlayed = true;
					}
					mTimeCount += Time.unscaledDeltaTime;
				}
			}
			// Buttons are ignored for the whole slide.
			if (mSlidePage.IsSlide)
			{
				break;
			}
			if (mSlidePage.Now["VoiceBtn"].Tap)
			{
				if (DataVoices.List.ContainsKey(mVoiceGirl))
				{
					VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mVoiceGirl]["STAT_CHK"].Voice, mVoiceGirl));
					mVoicePlayed = true;
				}
			}
			else if (mSlidePage.Now["SizeBtn"].Tap)
			{
				// The display area is hidden until the full image's atlas arrives; the callback
				// then resets zoom and offsets before showing it.
				TouchEffect.Se = "Se/sysse0012";
				mAe[(int)AE.FULL]["DisplayArea"].Visible = false;
				BaseLoader.EnableGauge = false;
				Loader.Atlas.CreateInsertAsync(OriginData.GirlsToFullAtlasId(Girls[Index].GID), (atlas) =>
				{
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).mTex = atlas[0];
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).Scale = 1.0f;
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaX = 0.0f;
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaY = 0.0f;
					mAe[(int)AE.FULL]["DisplayArea"].Visible = true;
				}, true, true);
				mAe[(int)AE.FULL].Play();
				// The return button's event is changed while the full view is open and restored
				// with its last two flags true on close.
				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				mState = STATE.FULL;
				mPinchScale = 0.0f;
			}
			break;
		case STATE.FULL:

			if (Garrimex.Touch.Pinch.Check)
			{
				// Pinch scale multiplies each frame, so zoom builds up until clamped to the 1.0 to
				// MAX_SCALE range.
				mPinchScale *= Garrimex.Touch.Pinch.Scale;
				if (mPinchScale > MAX_SCALE) mPinchScale = MAX_SCALE;
				if (mPinchScale < 1.0f) mPinchScale = 1.0f;
				(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).Scale = mPinchScale;
				mIsPinching = true;
			}
			else
			{
				// Without a pinch, a held touch feeds this frame's movement as the pan delta, and
				// releasing zeroes it.
				mIsPinching = false;
				if (Garrimex.Touch.Push(0))
				{
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaX = Garrimex.Touch.DeltaX(0);
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaY = Garrimex.Touch.DeltaY(0);
				}
				else
				{
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaX = 0;
					(mAe[(int)AE.FULL]["DisplayArea"] as AeLayerFull).DeltaY = 0;
				}
			}
			// Closing is blocked during a pinch; closing also frees the full image's atlas.
			if (!mIsPinching && mAe[(int)AE.FULL]["CloseBtn"].Tap)
			{
				TouchEffect.Se = "Se/sysse0003";
				mState = STATE.MAIN;
				mAe[(int)AE.FULL].Stop();
				MainMenu.TEvParam("ReturnButton", null, 0, false, true, true);
				Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(Girls[Index].GID));
				Garrimex.Graphic.Clear();
				Garrimex.Memory.Clear();
			}
			break;
		}
	}

	/// <summary>
	/// 表示
	/// </summary>
	public void Disp()
	{
		if(bInit)
		{
			switch (mState)
			{
			case STATE.MAIN:
				if (mAe[(int)AE.MAIN] != null)
				{
					mAe[(int)AE.MAIN].Disp();
				}
				if (mAe[(int)AE.NEXT] != null)
				{
					mAe[(int)AE.NEXT].Disp();
				}
				break;
			case STATE.FULL:
				if (mAe[(int)AE.FULL] != null)
				{
					mAe[(int)AE.FULL].Disp();
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// 表示オン
	/// </summary>
	public void DispOn()
	{
		// Requires Init, since it fills the slider's current page.
		TouchEffect.Se = "Se/sysse0012";
		IsActive = true;
		SetGirl(mSlidePage.Now, Girls[Index]);
		mSlidePage.Now.Play();
		mState = STATE.MAIN;
	}

	/// <summary>
	/// 表示オフ
	/// </summary>
	public void DispOff()
	{
		IsActive = false;
		mAe[(int)AE.MAIN].Stop();
		mAe[(int)AE.NEXT].Stop();
		mSlidePage.Now["GirlsCardAE"].Visible = false;
		mState = STATE.NONE;

		// Frees the current character's voice data and card atlas when the view is switched off.
		if (null != Girls && null != Girls[Index])
		{
			GirlDelete(Girls[Index].GID);
		}

	}

	/// <summary>
	/// Sprite names come from RobotType + 1 and Rearity + 1; for example RobotType 0 and Rearity 2
	/// give "GirlsCardFrame1_1", "GirlsCardBg1" and "Rarity1_3".
	/// </summary>
	public void SetGirlsCard(BookGirl girl, Garrimex.AePlayer ae, Garrimex.Atlas atlas)
	{
		ae["GirlsName"].String = OriginData.Girls[girl.GID].Name;

		ae["GirlsCardFrame"] = atlas["GirlsCardFrame" + ((int)OriginData.Girls[girl.GID].RobotType + 1) + "_" + 1];
		ae["GirlsCardBg"] = atlas["GirlsCardBg" + ((int)OriginData.Girls[girl.GID].RobotType + 1)];
		ae["Rarity"] = atlas["Rarity" + ((int)OriginData.Girls[girl.GID].RobotType + 1) + "_" + (OriginData.Girls[girl.GID].Rearity + 1)];
	}
	/// <summary>
	/// Draws mTex as a square of side height * Scale, centred on the layer rectangle and clipped to
	/// it by a mask, panned by offsets that build up from DeltaX and DeltaY.
	/// </summary>
	public class AeLayerFull : Garrimex.AeLayerAtlas
	{
		public Garrimex.Atlas.Texture mTex;
		public float Scale;
		public float DeltaX;
		public float DeltaY;

		private float mPosX;
		private float mPosY;
		private Garrimex.Mask mMask = new Garrimex.Mask();
		private Texture mMaskTex;

		public AeLayerFull(Texture _maskTex)
			: base(null)
		{
			mTex = new Garrimex.Atlas.Texture();
			Scale = 1.0f;
			DeltaX = 0.0f;
			DeltaY = 0.0f;
			mPosX = 0.0f;
			mPosY = 0.0f;
			mMaskTex = _maskTex;
		}

		public override void Disp(Garrimex.AePlayer ae, ref Garrimex.AePlayer.FrameData dat)
		{
			SetPosNormal(ae, ref dat);

			// The layer's size and centre come from the corners that SetPosNormal places in pos_.
			float width = pos_.X1 - pos_.X0;
			float height = pos_.Y3 - pos_.Y0;
			float cx = pos_.X0 + width*0.5f;
			float cy = pos_.Y0 + height * 0.5f;
		
			mPosX += DeltaX;

			// Horizontal pan is limited to half the overhang; with width 400, height 300 and Scale
			// 2 the image is 600 wide, so mPosX stays within ±100, and an image no wider than the
			// rectangle stays centred.
			if (Scale * height > width)
			{
				if (mPosX < -1.0f * (Scale * height - width) / 2.0f)
				{
					mPosX = -1.0f * (Scale * height - width) / 2.0f;
				}
				else if ((Scale * height - width) / 2.0f < mPosX)
				{
					mPosX = (Scale * height - width) / 2.0f;
				}
			}
			else
			{
				mPosX = 0.0f;
			}
			// Deltas are used once and cleared, so each drag movement moves the image only once.
			DeltaX = 0.0f;

			// Vertical pan allows (Scale - 1) * height / 2 either way: ±150 at Scale 2 and height
			// 300, and none at Scale 1.
			mPosY += DeltaY;
			if (mPosY < -1.0f * (Scale-1) * height / 2.0f)
			{
				mPosY = -1.0f * (Scale - 1) * height / 2.0f;
			}
			else if ((Scale - 1) * height / 2.0f < mPosY)
			{
				mPosY = (Scale - 1) * height / 2.0f;
			}
			DeltaY = 0.0f;
			// The mask is cleared, filled from the mask texture over the layer rectangle, and the
			// image is drawn inside it before End.
			mMask.Start();
			mMask.Clear(1.0f);
			mMask.Disp(mMaskTex, cx, cy, width, height);
			Garrimex.Sprite.Disp(mTex, cx+mPosX, cy+mPosY, height * Scale, height * Scale);
		    mMask.End();
		}
	}
}
