/*
 * Runs a two-page sliding status panel that shows one arms entry at a time, taken from the Aid
 * list. Load starts five asynchronous loads: three atlases and two players built from the same
 * animation. Each callback sets its own flag, and LoadCheck raises IsLoadComplete once all five
 * flags are set. Init must run after loading and needs Aid set. It builds a UISlidePage from the
 * two players and wires slide callbacks that move Index around the list, fill the incoming page
 * with SetArms, load its card atlas and release the outgoing one. DispOn fills the current page
 * and starts per-frame updates in Main; DispOff stops them and releases the current card.
 */
using UnityEngine;
using Garrimex;


public class ArmsRecipeStatus
{
	/// <summary>
	/// One slot per asynchronous request in Load; Length (5) is the slot count and sizes
	/// mRecourceLoad.
	/// </summary>
	private enum LOAD
	{
		ATLAS_BASE,
		ATLAS_ICON,
		ATLAS_TYPE,
		AE_BASE1,
		AE_BASE2,
		Length,
	};

	/// <summary>
	/// Indexes the two player pages the slide alternates between; MAX (2) sizes mAe.
	/// </summary>
	private enum AEDATA
	{
		BASE1,
		BASE2,
		MAX,
	};

	public bool IsActive { get; private set; }

	/// <summary>
	/// Completion flag per LOAD slot, written only by Load's callbacks; null before Load and after
	/// Delete.
	/// </summary>
	private bool[] mRecourceLoad = null;


	/// <summary>
	/// Main only drives the slide page in MAIN; DispOn switches to MAIN and DispOff back to NONE.
	/// </summary>
	private enum STATE
	{
		NONE,
		MAIN,

	}

  private STATE   mState;

	private Atlas mAtlas = null;
	private Atlas mAtlasWeaponIcon = null;
	private Atlas mAtlasEquipIcon = null;

	/// <summary>
	/// Init, DispOn, DispOff and the slide callbacks all read Aid[Index], so Index must stay within
	/// 0..Aid.Length-1.
	/// </summary>
	public string[] Aid { get; set; }
	public int Index { get; set; }

	private AePlayer[] mAe = null;
  private UISlidePage mSlidePage = null;

  /// <summary>
  /// Set by the slide callbacks before Index moves, so OnSlideEnd knows which card atlas left the
  /// screen.
  /// </summary>
  private string mPrevAid = null; //前に表示していた物

	/// <summary>
	/// The order matches the bits of RobotType: bit 0 is Assault, bit 1 Snipe, bit 2 Scout and bit
	/// 3 Tank.
	/// </summary>
	private readonly string[] robotTypeName = {
		"Assault",
		"Snipe",
		"Scout",
		"Tank",
	};


  public bool IsSetOk { get; private set; }


	//		ステータス情報ロード
	public bool IsLoadComplete { get; set; }

  public bool Lock { get; set; }

  /// <summary>
  /// False before Init and after Delete, because mSlidePage is null then.
  /// </summary>
  public bool IsSlide { get { return mSlidePage != null && mSlidePage.IsSlide; } }

	public void Load()
	{
		IsLoadComplete = false;
		BaseLoader.EnableGauge = false; //ゲージ非表示にする


		// Both arrays exist before any request starts, so callbacks can complete in any order and
		// each writes only its own slot.
		mRecourceLoad = new bool[(int)LOAD.Length];
		mAe        = new AePlayer[(int)AEDATA.MAX];

		Loader.Atlas.CreateInsertAsync("Atlas/Status/ArmsStatus", (atlas) =>
		{
			mAtlas = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
			LoadCheck();
		}, false, false);
		Loader.Atlas.CreateInsertAsync("Atlas/CommonIcon/WeaponIcon", (atlas) =>
		{
			mAtlasWeaponIcon = atlas;
      mRecourceLoad[(int)LOAD.ATLAS_ICON] = true;
			LoadCheck();
		}, false, false);
		Loader.Atlas.CreateInsertAsync("Atlas/CommonIcon/EquipType", (atlas) =>
		{
			mAtlasEquipIcon = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_TYPE] = true;
			LoadCheck();
		}, false, false);

		// -- AE --
		Loader.AePlayer.CreateInsertAsync("Ae/Status/ArmsStatus", "Atlas/Status/ArmsStatus", (ap) =>
		{
			mAe[(int)AEDATA.BASE1] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE1] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateInsertAsync("Ae/Status/ArmsStatus", "Atlas/Status/ArmsStatus",(ap) =>
		{
			mAe[(int)AEDATA.BASE2] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE2] = true;
			LoadCheck();
		});

  }

	//		ロードのチェック
	private void LoadCheck()
	{
		// Runs after every callback and is true only when all five flags are set; after four
		// callbacks it stays false.
		bool _all = true;

		for (int i = 0; i < (int)LOAD.Length; i++)
		{
			if (mRecourceLoad [i] == false)
			{
				_all = false;
				break;
			}
		}
		IsLoadComplete = _all;
	}


  //アームズデータアトラスを外部から非同期に読み込み
  public void ArmsLoadAsync(string aid, Garrimex.AePlayer ae = null)
  {
    // The default target is the current page, which needs Init to have created mSlidePage. The
    // target is captured, so the card lands on the page it was requested for even if a later slide
    // has changed Now.
    if(ae == null)
      ae = mSlidePage.Now;

    BaseLoader.EnableGauge = false; //ゲージ非表示にする
    Loader.Atlas.CreateInsertAsync("Atlas/ArmsCard/" + aid, (atlas) =>
    {
      ae["Arms"] = (AeLayer)atlas[0];
    }, true, true);
  }

  //アームズデータ削除
  public void ArmsDelete(string aid)
  {
    // Only an atlas that was found and has finished loading is cleared; a card still loading is
    // left in place.
    string _name = "Atlas/ArmsCard/" + aid;
    Loader.Atlas _find = Loader.Atlas.FindData(_name);
    if (_find != null && _find.IsLoaded)
    {
      //削除
      Loader.Atlas.Clear(_name);
      Graphic.Clear();
      Memory.Clear();
    }
  }

	//		ステータスアトラス削除
	public void Delete()
  {
    // Players and the slide page are deleted before their references are dropped. The three status
    // atlases are released by path, and the flags reset, so Load must run again before Init.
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
    if(mSlidePage != null)
    {
      mSlidePage.Delete();
      mSlidePage = null;
    }
    if( Aid != null )
    {
      for( int i = 0; i < Aid.Length; i++ )
      {
        Aid[i] = null;
      }
      Aid = null;
    }
    Aid = null;
    mRecourceLoad = null;
    mAtlas = null;
    mAtlasWeaponIcon = null;
    mAtlasEquipIcon = null;
    mPrevAid = null;

    Loader.Atlas.Clear("Atlas/Status/ArmsStatus");
		Loader.Atlas.Clear("Atlas/CommonIcon/WeaponIcon");
    Loader.Atlas.Clear("Atlas/CommonIcon/EquipType");

		IsLoadComplete = false;
    IsSetOk = false;
  }



  //			初期化
  public void Init()
	{
    // Needs a finished Load, because both players in mAe are handed to the slide page here.
    IsSetOk = true;
    mSlidePage = new UISlidePage(mAe[(int)AEDATA.BASE1], mAe[(int)AEDATA.BASE2], null, 30.0f, 0.7f);
    mSlidePage.OnSlideLeft = () =>
      {
        // Records the outgoing id, then moves forward with wraparound: with three ids, Index 2
        // becomes 3 and then 0.
        mPrevAid = Aid[Index];
        Index++;
        if (Aid.Length == Index)
          Index = 0;
        // The off-screen page is filled with text and icons at once; its card picture arrives
        // later through ArmsLoadAsync.
        var _ae = mSlidePage.Next;
        SetArms(mSlidePage.Next, Aid[Index]);
        ArmsLoadAsync(Aid[Index], _ae);
        SePlayer.Play("Se/sysse0009", 128);
      };
    mSlidePage.OnSlideRight = () =>
      {
        // Moves backward with wraparound: Index 0 becomes -1 and then Aid.Length-1.
        mPrevAid = Aid[Index];
        Index--;
        if (Index < 0)
          Index = Aid.Length - 1;
        var _ae = mSlidePage.Next;
        SetArms(mSlidePage.Next, Aid[Index]);
        ArmsLoadAsync(Aid[Index], _ae);
        SePlayer.Play("Se/sysse0009", 128);
      };
    mSlidePage.OnSlideEnd = () =>
      {
        // The page that slid away gets an empty Arms layer before its atlas is deleted. Deletion
        // is skipped when the old and new ids match, as when Aid holds one id and the slide wraps
        // onto itself.
        if (mPrevAid != null)
        {
          //前のページをNOWにする（明示的に参照を消したいので再度シートを割り当て）
          mSlidePage.Next["Arms"] = new AeLayer();
          //最後の削除処理
          if (mPrevAid != Aid[Index])
            ArmsDelete(mPrevAid);
        }
      };

    // The first card is loaded straight into the BASE1 player.
    if (Aid != null && Aid[Index] != null)
    {
      Loader.Atlas.CreateAsync("Atlas/ArmsCard/" + Aid[Index], (atlas) =>
      {
        mAe[(int)AEDATA.BASE1]["Arms"] = (AeLayer)atlas[0];
      }, true, true);
    }

  }


  // ***********************************************


  private void SetArms(AePlayer _ae, string _aid)
  {
    DataArm _dArms = OriginData.Arms[_aid];

    _ae["WeaponIcon"] = (AeLayer)mAtlasWeaponIcon[OriginData.WeaponIconPath[_dArms.Icon]];

    // 機体適正アイコンの設定 //
    for (int i = 0; i < robotTypeName.Length; i++)
    {
      // Bit i of RobotType selects the "_2" icon when set and "_1" when clear; RobotType 5 (bits 0
      // and 2) marks Assault and Scout.
      if ((_dArms.RobotType & (0x1 << i)) == 0x0)
      {
        // 機体無し
        _ae["EquipType" + robotTypeName[i]] = (AeLayer)mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_1"];
      }
      else
      {
        // 機体設定有り
        _ae["EquipType" + robotTypeName[i]] = (AeLayer)mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_2"];
      }
    }

    _ae["Name"].String = _dArms.Name;
    _ae["Lock"].Visible = false;
    // Only the resource layer whose TYPE equals the arms' ResourceType stays visible.
    foreach (string _type in UserData.Resource.Types)
    {
      _ae[_type].Visible = UserData.Resource[_type].TYPE == _dArms.ResourceType;
    }
    _ae["CostNum"].String = _dArms.ResourceUse.ToString();

    _ae["MainArmsIcon"].Visible = false;
    _ae["SubArmsIcon"].Visible = false;
    // DOUBLE shows both the main and sub icons.
    _ae["MainArmsIcon"].Visible = (_dArms.WeaponType == WEAPON_TYPE.MAIN || _dArms.WeaponType == WEAPON_TYPE.DOUBLE );
    _ae["SubArmsIcon"].Visible = (_dArms.WeaponType == WEAPON_TYPE.SUB  || _dArms.WeaponType == WEAPON_TYPE.DOUBLE );


    // Each of the eight slots is made visible first because pages are reused. With RankMin 2, Rank
    // 4 and RankMax 6, slots 1-2 get Star2, 3-4 Star3, 5-6 Star1, and 7-8 are hidden.
    for (int i = 1; i <= 8; i++)
    {
      _ae["Rank" + i].Visible = true;
      if(_dArms.RankMax < i)
      {
        _ae["Rank" + i].Visible = false;
      }
      else if(_dArms.Rank < i)
      {
        _ae["Rank" + i] = (AeLayer)mAtlas["ListRarityStar1"];
      }
      else if (_dArms.RankMin < i)
      {
        _ae["Rank" + i] = (AeLayer)mAtlas["ListRarityStar3"];
      }
      else
      {
        _ae["Rank" + i] = (AeLayer)mAtlas["ListRarityStar2"];
      }
    }
    _ae["Select1"].Visible = false;
    _ae["Select2"].Visible = false;
    _ae["Select3"].Visible = false;


    // Maker 0 maps to CompanyLogo1; a negative Maker hides the logo.
    if(_dArms.Maker >= 0)
    {
      _ae["CompanyLogo"].Visible = true;
      _ae["CompanyLogo"].Texture = mAtlas["CompanyLogo"+((int)_dArms.Maker + 1)];
    }
    else
    {
      _ae["CompanyLogo"].Visible = false;
    }

    // _disp and _value are parallel arrays; each name also names its "_Rank" layer. Range shows
    // Range_max, and the rank digit from GameCalc is appended to "StaRank0".
    string[] _disp = {
      "Power",
      "Hit",
      "Bullets",
      "Delay",
      "Range"
    };
    int[] _value = {
			_dArms.Power,
      _dArms.Hit,
      _dArms.Bullets,
      _dArms.Delay,
		  _dArms.Range_max,
	  };

    for (int i = 0; i < _disp.Length; i++)
    {
      _ae[_disp[i] + "_Rank"] = (AeLayer)mAtlas["StaRank0"+GameCalc.ArmsParameterRank(_disp[i], _value[i])];
      _ae[_disp[i]].String = _value[i].ToString();
    }

    // Each of the three branches sets every row's visibility, so a page reused from another kind
    // of arms shows no leftover rows.
    if (_dArms.Icon == WEAPON_ICON.SHIELD)
    {   //シールドの場合
      _ae["DpsFont"].String = OriginData.SysTexts["STATUS_SHIELD"];

      // 威力 //
      _ae["PowerFont"].Visible = false;

      // 火力 //
      _ae["ElectronFont"].Visible = false;
      _ae["ShieldFont"].Visible = true;

      // 射撃必要時間 //
      _ae["DelayFont"].Visible = false;
      _ae["DelayLine1"].Visible = false;
      _ae["DelayLine2"].Visible = false;
      _ae["Delay"].Visible = false;
      _ae["Delay_Rank"].Visible = false;

      // 連弾数 //
      _ae["BulletsFont"].Visible = false;
      _ae["BulletsLine1"].Visible = false;
      _ae["BulletsLine2"].Visible = false;
      _ae["Bullets"].Visible = false;
      _ae["Bullets_Rank"].Visible = false;

      // 命中値 //
      _ae["HitFont"].Visible = false;
      _ae["HitLine1"].Visible = false;
      _ae["HitLine2"].Visible = false;
      _ae["Hit"].Visible = false;
      _ae["Hit_Rank"].Visible = false;

      // 射撃有効距離 //
      _ae["RangeFont"].Visible = false;
      _ae["RangeLine1"].Visible = false;
      _ae["RangeLine2"].Visible = false;
      _ae["Range"].Visible = false;
      _ae["Range_Rank"].Visible = false;

    }else{
			if(_dArms.Icon == WEAPON_ICON.DEVICE || 
			   _dArms.Icon == WEAPON_ICON.INTERRUPTION){//電脳兵器の場合
				_ae["DpsFont"].String = OriginData.SysTexts["STATUS_ELECTRONIC"];

				// 威力 //
				_ae["PowerFont"].Visible = false;
				
				
				// 火力 //
				_ae["ElectronFont"].Visible = true;
				_ae["ShieldFont"].Visible = false;
				
				// 射撃必要時間 //
				_ae["DelayFont"].Visible = true;
				_ae["DelayLine1"].Visible = true;
				_ae["DelayLine2"].Visible = true;
				_ae["Delay"].Visible = true;
	      _ae["Delay_Rank"].Visible = true;
				
				// 連弾数 //
				_ae["BulletsFont"].Visible = false;
				_ae["BulletsLine1"].Visible = false;
				_ae["BulletsLine2"].Visible = false;
				_ae["Bullets"].Visible = false;
	      _ae["Bullets_Rank"].Visible = false;
				
				// 命中値 //
				_ae["HitFont"].Visible = false;
				_ae["HitLine1"].Visible = false;
				_ae["HitLine2"].Visible = false;
				_ae["Hit"].Visible = false;
	      _ae["Hit_Rank"].Visible = false;
				
				// 射撃有効距離 //
				_ae["RangeFont"].Visible = false;
				_ae["RangeLine1"].Visible = false;
				_ae["RangeLine2"].Visible = false;
				_ae["Range"].Visible = false;
	      _ae["Range_Rank"].Visible = false;	
				
			}else{
				_ae["DpsFont"].String = OriginData.SysTexts["STATUS_DPS"];

				// 威力 //
				_ae["PowerFont"].Visible = true;

				// 火力 //
				_ae["ElectronFont"].Visible = false;
				_ae["ShieldFont"].Visible = false;

				// 射撃必要時間 //
				_ae["DelayFont"].Visible = true;
				_ae["DelayLine1"].Visible = true;
				_ae["DelayLine2"].Visible = true;
				_ae["Delay"].Visible = true;
	      _ae["Delay_Rank"].Visible = true;

				// 連弾数 //
				_ae["BulletsFont"].Visible = true;
				_ae["BulletsLine1"].Visible = true;
				_ae["BulletsLine2"].Visible = true;
				_ae["Bullets"].Visible = true;
	      _ae["Bullets_Rank"].Visible = true;

				// 命中値 //
				_ae["HitFont"].Visible = true;
				_ae["HitLine1"].Visible = true;
				_ae["HitLine2"].Visible = true;
				_ae["Hit"].Visible = true;
	      _ae["Hit_Rank"].Visible = true;

				// 射撃有効距離 //
				_ae["RangeFont"].Visible = true;
				_ae["RangeLine1"].Visible = true;
				_ae["RangeLine2"].Visible = true;
				_ae["Range"].Visible = true;
	      _ae["Range_Rank"].Visible = true;
			}
    }

    // The DPS value is written for every kind, although the label above it changes per branch.
    _ae["Dps"].String = GameCalc.GetArmsDps(_dArms, 1).ToString();


    // 属性アイコンの設定 //
    if (_dArms.Element == ELEMENT_TYPE.PHYSICAL)
    {
      // 物理属性
      _ae["AttributeIcon"] = (AeLayer)mAtlas["AttributeIcon_1"];
    }
    else if (_dArms.Element == ELEMENT_TYPE.ENERGY)
    {
      // エネルギー属性
      _ae["AttributeIcon"] = (AeLayer)mAtlas["AttributeIcon_2"];
    }
    else if (_dArms.Element == ELEMENT_TYPE.GRAVITON)
    {
      // GRAVITON属性
      _ae["AttributeIcon"] = (AeLayer)mAtlas["AttributeIcon_3"];
    }
    else if (_dArms.Element == ELEMENT_TYPE.OTHER)
    {
      // 特記属性
      _ae["AttributeIcon"] = (AeLayer)mAtlas["AttributeIcon_4"];
    }

    // 射撃可能距離アイコンの設定 //
    if (GameCalc.GetArmsRangeType(_dArms.Range_crt) == MOVE_TYPE.NEAR)
    {
      // 近距離
      _ae["RangeIcon"] = (AeLayer)mAtlas["RangeIcon_1"];
    }
    else if (GameCalc.GetArmsRangeType(_dArms.Range_crt) == MOVE_TYPE.MIDDLE)
    {
      // 中距離
      _ae["RangeIcon"] = (AeLayer)mAtlas["RangeIcon_2"];
    }
    else if (GameCalc.GetArmsRangeType(_dArms.Range_crt) == MOVE_TYPE.FAR)
    {
      // 遠距離
      _ae["RangeIcon"] = (AeLayer)mAtlas["RangeIcon_3"];
    }


    // Three skill slots; a null or "NONE" id hides the slot's rows. SkillText is a format string
    // filled with SkillOpt.
    for (int i = 0; i < 3; i++)
    {
      string skillId = OriginData.Arms[_aid].Skill[i];
      if(skillId != null && skillId != "NONE")
      {
        string name = OriginData.ArmSkills[skillId].Name;
        string skillText = string.Format(OriginData.Arms[_aid].SkillText[i], OriginData.Arms[_aid].SkillOpt[i]);

        _ae["Skill" + (1 + i)].Visible = true;
        _ae["Skill" + (1 + i)].String = name;
        _ae["SkillLine" + (1 + i) + "_1"].Visible = true;
        _ae["SkillLine" + (1 + i) + "_2"].Visible = true;
        _ae["SkillInfo" + (1 + i)].Visible = true;
        _ae["SkillInfo" + (1 + i)].String = skillText;
      }
      else
      {
        _ae["Skill" + (1 + i)].Visible = false;
        _ae["SkillLine" + (1 + i) + "_1"].Visible = false;
        _ae["SkillLine" + (1 + i) + "_2"].Visible = false;
        _ae["SkillInfo" + (1 + i)].Visible = false;
      }
    }
  }

  //			メインループ
  public void Main()
  {
    // Lock is passed to the slide page every frame before Update, so it blocks sliding from the
    // next update on.
    switch (mState)
    {
      case STATE.NONE:

        break;
      case STATE.MAIN:
        mSlidePage.Lock = Lock;
        mSlidePage.Update();
      break;
    }
  }

  //			描画
  public void Disp()
  {
    // Draws whichever pages exist, and does nothing after Delete because mAe is null then.
    if (mAe != null)
    {
      if (mAe[(int)AEDATA.BASE1] != null)
        mAe[(int)AEDATA.BASE1].Disp();
      if (mAe[(int)AEDATA.BASE2] != null)
        mAe[(int)AEDATA.BASE2].Disp();
    }
  }

	//			ステータスセットアップ(表示オン)
	public void DispOn()
  {
    // Needs Init first; only the text and icons are set here, while the card picture comes from
    // Init's load or ArmsLoadAsync.
    TouchEffect.Se = "Se/sysse0012";
    IsActive = true;
    SetArms(mSlidePage.Now, Aid[Index]);
    mSlidePage.Now.Play();
    mState = STATE.MAIN;
  }

  //			ステータスセットアップ(表示オフ)
  public void DispOff()
  {
    // Both players stop, and the current page's Arms layer is emptied before its card atlas is
    // deleted, so no layer still points at it.
    IsActive = false;
    mAe[(int)AEDATA.BASE1].Stop();
    mAe[(int)AEDATA.BASE2].Stop();
    mSlidePage.Now["Arms"] = new AeLayer();
    mState = STATE.NONE;
	
		//現状のアトラスを削除
		if( Aid != null && Aid[Index] != null )
		{
	    ArmsDelete(Aid[Index]);
		}
  }

}
