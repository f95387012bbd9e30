/*
 * Shows a swipeable status screen for a list of held arms, one item per page. Load starts five
 * asynchronous resource loads whose callbacks set flags until LoadCheck reports IsLoadComplete.
 * Init then builds a two-page slide control from the two animation players and wires its slide
 * callbacks, which move Index, fill the incoming page through SetArms and load that item's card
 * image. Main handles taps on the lock and army-selection buttons and Disp draws both pages. The
 * expected order is Load, wait for IsLoadComplete, set Arms and Index, Init, DispOn, Main and Disp
 * each frame, DispOff, Delete.
 */
using UnityEngine;
using UnityEngine.UI;
using Garrimex;
using System;
using System.Collections.Generic;
using System.Linq;

#region ArmsStatus Class
public class ArmsStatus {

  #region Enum
  /// <summary>
  /// Each entry except Length indexes a flag in mRecourceLoad, and Length sizes that array. A new
  /// resource needs a member before Length and a callback that sets its flag, or IsLoadComplete
  /// never becomes true.
  /// </summary>
  enum LOAD {
    ATLAS_BASE,
    ATLAS_ICON,
    ATLAS_TYPE,
    AE_BASE1,
    AE_BASE2,
    Length,
  };
  /// <summary>
  /// Indexes mAe; Init passes BASE1 and BASE2 to the slide control as its two pages, and MAX sizes
  /// the array.
  /// </summary>
  enum AEDATA {
    BASE1,
    BASE2,
    MAX,
  };
  /// <summary>
  /// Main acts only in MAIN, which DispOn sets and DispOff clears.
  /// </summary>
  enum STATE {
    NONE,
    MAIN,
  };
  #endregion

  #region Member Variable
  /// <summary>
  /// The order matters: SetArms pairs bit num of RobotType with entry num, so bit 0 is Assault and
  /// bit 3 is Tank.
  /// </summary>
  readonly string[] robotTypeName = { "Assault" , "Snipe" , "Scout" , "Tank" };

  /// <summary>
  /// Index is the position in Arms of the item on screen; the slide callbacks wrap it at both ends.
  /// </summary>
  public HoldArms[]         Arms { get ; set ; }
  public int                Index { get ; set ; }
  /// <summary>
  /// Holds the items whose lock was switched on since the last DispOn, which clears it.
  /// </summary>
  public List< HoldArms >   LockArms ;
  public bool               IsActive { get ; private set ; }

  bool[]                    mRecourceLoad ;
  STATE                     mState ;
  Atlas                     mAtlas ;
  Atlas                     mAtlasWeaponIcon ;
  Atlas                     mAtlasEquipIcon ;
  AePlayer[]                mAe ;
  /// <summary>
  /// Created in Init; Now is the page on screen and Next is the page being filled for a slide.
  /// </summary>
  UISlidePage               mSlidePage ;

  public bool               IsSetOk { get ; private set ; }
  public bool               IsLoadComplete { get ; set ; }
  public bool               Lock { get ; set ; }
  public bool               IsSlide {
    get { return mSlidePage != null && mSlidePage.IsSlide ; }
  }
  /// <summary>
  /// The item shown before the latest slide, kept so OnSlideEnd can free its card atlas.
  /// </summary>
  HoldArms                  mPrevArms ;

  #endregion

  #region Load/Delete/LoadCheck
  /// <summary>
  /// Callbacks may finish in any order; each sets its own flag and calls LoadCheck, so whichever
  /// finishes last sets IsLoadComplete. Both players load the same animation and atlas, giving two
  /// identical pages. LockArms is created at once, before any load finishes.
  /// </summary>
  public void Load() {
    IsLoadComplete      = false ;
    BaseLoader.EnableGauge = false ;
    mRecourceLoad       = new bool[(int)LOAD.Length] ;
    mAe                 = new AePlayer[(int)AEDATA.MAX] ;
    
    Loader.Atlas.CreateInsertAsync( "Atlas/Status/ArmsStatus" , ( atlas )=>{
      mAtlas = atlas ;
      mRecourceLoad[(int)LOAD.ATLAS_BASE] = true ;
      LoadCheck() ;
      return ;
    } , false, false) ;
    Loader.Atlas.CreateInsertAsync( "Atlas/CommonIcon/WeaponIcon" , ( atlas )=>{
      mAtlasWeaponIcon = atlas ;
      mRecourceLoad[(int)LOAD.ATLAS_ICON] = true ;
      LoadCheck() ;
      return ;
    } , false, false ) ;
    Loader.Atlas.CreateInsertAsync( "Atlas/CommonIcon/EquipType" , ( atlas )=>{
      mAtlasEquipIcon = atlas ;
      mRecourceLoad[(int)LOAD.ATLAS_TYPE] = true ;
      LoadCheck() ;
      return ;
    }, false, false ) ;
    
    Loader.AePlayer.CreateInsertAsync( "Ae/Status/ArmsStatus" , "Atlas/Status/ArmsStatus" , ( ap )=>{
      mAe[(int)AEDATA.BASE1] = ap ;
      mRecourceLoad[(int)LOAD.AE_BASE1] = true ;
      LoadCheck() ;
      return ;
    } ) ;
    Loader.AePlayer.CreateInsertAsync( "Ae/Status/ArmsStatus" , "Atlas/Status/ArmsStatus" , ( ap )=>{
      mAe[(int)AEDATA.BASE2] = ap ;
      mRecourceLoad[(int)LOAD.AE_BASE2] = true ;
      LoadCheck() ;
      return ;
    } ) ;
    LockArms =  new List< HoldArms >() ;
  }
  /// <summary>
  /// Reports complete only when every flag is set; after four of the five callbacks, flg is still
  /// false.
  /// </summary>
  void LoadCheck() {
    bool flg = true ;
    for( int i = 0 ; i < (int)LOAD.Length ; i++ ) {
      if( !mRecourceLoad[i] ) { flg = false ; }
    }
    IsLoadComplete = flg ;
  }
  /// <summary>
  /// Puts the first entry of the item's card atlas into the page's "Arms" layer. When ae is
  /// omitted, the current page is used, so Init must have run. The callback captures ae, so the
  /// image still lands on that page even if the load finishes after a slide.
  /// </summary>
  public void ArmsLoadAsync( string aid , AePlayer ae = null ) {
    if( ae == null ) { ae = mSlidePage.Now ; }
    BaseLoader.EnableGauge = false ;
    Loader.Atlas.CreateInsertAsync( "Atlas/ArmsCard/" + aid , ( atlas )=>{
      ae[ "Arms" ] = atlas[0] ;
      return ;
    } , true , true ) ;
  }
  /// <summary>
  /// Frees the card atlas only if it is found and already loaded, and then also clears the graphic
  /// and memory caches. A card that is still loading is left alone.
  /// </summary>
  public void ArmsDelete( string aid ) {
    string path = "Atlas/ArmsCard/" + aid ;
    Loader.Atlas atlaspath = Loader.Atlas.FindData( path ) ;
    if( atlaspath != null && atlaspath.IsLoaded == true ) {
      Loader.Atlas.Clear( path ) ;
      Garrimex.Graphic.Clear() ;
      Memory.Clear() ;
    }
  }
  /// <summary>
  /// Releases both players, the slide control, the lock list and the three shared atlases, and
  /// resets both flags, so Load must run again before Init. Card atlases are freed by ArmsDelete,
  /// not here.
  /// </summary>
  public void Delete() {
    if( mAe != null ) {
      for( int i = 0 ; i < mAe.Length ; i++ ) {
        if( mAe[i] != null ) {
          mAe[i].Delete() ;
          mAe[i] = null ;
        }
      }
      mAe = null ;
    }
    if( mSlidePage != null ) {
      mSlidePage.Delete();
      mSlidePage = null;
    }
    if( LockArms != null ) {
      LockArms.Clear() ;
      LockArms = null ;
    }
    Arms                = null ;
    mRecourceLoad       = null ;
    mAtlas              = null ;
    mAtlasWeaponIcon    = null ;
    mAtlasEquipIcon     = null ;
    mPrevArms           = null ;
    Loader.Atlas.Clear("Atlas/Status/ArmsStatus");
    Loader.Atlas.Clear("Atlas/CommonIcon/WeaponIcon");
    Loader.Atlas.Clear("Atlas/CommonIcon/EquipType");
    
    IsLoadComplete = false ;
    IsSetOk = false ;
  }
  #endregion

  #region Init
  /// <summary>
  /// Requires a finished Load, since it uses mAe[0] and mAe[1]. Arms and Index must be set first,
  /// because the callbacks and the final load read them.
  /// </summary>
  public void Init() {
    IsSetOk = true ;

    mSlidePage = new UISlidePage( mAe[0] , mAe[1] , null , 30f , 0.7f );
    // Moves Index forward and wraps it: with three arms, Index 2 becomes 0. The outgoing item is
    // saved, and the Next page is filled and given its card.
    mSlidePage.OnSlideLeft = () => {
      mPrevArms = Arms[Index];
      Index++;
      if( Arms.Length == Index ) {
        Index = 0 ;
      }
      // The page is captured before the fill and the load start, so the async callback writes to
      // the page prepared here.
      AePlayer ae = mSlidePage.Next ;
      SetArms( mSlidePage.Next, Arms[Index] );
      ArmsLoadAsync( Arms[Index].AID , ae ) ;
      SePlayer.Play( "Se/sysse0009" , 128 , 1f , false );
    };
    // Moves Index back and wraps it: with three arms, Index 0 becomes 2.
    mSlidePage.OnSlideRight = () => {
      mPrevArms = Arms[Index];
      Index--;
      if( Index < 0 ) {
        Index = Arms.Length - 1 ;
      }
      AePlayer ae = mSlidePage.Next ;
      SetArms( mSlidePage.Next, Arms[Index] );
      ArmsLoadAsync( Arms[Index].AID , ae ) ;
      SePlayer.Play( "Se/sysse0009" , 128 , 1f , false );
    };
    // Empties the card layer of the page the slide control now reports as Next. It frees the
    // previous card only when the AID changed. With a one-item list, Index wraps from 0 back to 0,
    // so the AIDs match and the card in use is kept.
    mSlidePage.OnSlideEnd = ()=>{
      if( mPrevArms != null ) {
        mSlidePage.Next[ "Arms" ]  = new AeLayer() ;

        if( mPrevArms.AID != Arms[Index].AID ) {
          ArmsDelete( mPrevArms.AID );
        }
      }
      return ;
    } ;

    // The first card goes to BASE1. Arms[Index] throws if Index is outside the array.
    if( Arms != null && Arms[Index] != null ) {
      ArmsLoadAsync( Arms[Index].AID , mAe[ ( int )AEDATA.BASE1 ] ) ;
    }
  }
  /// <summary>
  /// Fills every layer of a page from the master record, looked up by the item's AID, and from the
  /// held item's own values.
  /// </summary>
  void SetArms( AePlayer _ae , HoldArms _arms ) {
    DataArm arms = OriginData.Arms[_arms.AID];
    _ae["WeaponIcon"] = mAtlasWeaponIcon[OriginData.WeaponIconPath[arms.Icon]] ;
    // Bits 0 to 3 of RobotType select the image: a clear bit gives "_1" and a set bit gives "_2".
    // For example, RobotType 5 (0101) gives Assault and Scout "_2", and Snipe and Tank "_1".
    for( int num = 0 ; num <= 3 ; num++ ) {
      if( ( ( arms.RobotType ) & (1 << num) ) == 0 ) {
        _ae["EquipType" + robotTypeName[num]] = mAtlasEquipIcon["EquipType" + robotTypeName[num] + "_1"];
      }
      else {
        _ae["EquipType" + robotTypeName[num]] = mAtlasEquipIcon["EquipType" + robotTypeName[num] + "_2"];
      }
    }
    _ae["Name"].String = _arms.Name;
    // StatusKey1 means unlocked and StatusKey2 means locked, the same mapping Main uses when
    // toggling.
    _ae["Lock"] = !_arms.Lock ? mAtlas["StatusKey1"] : mAtlas["StatusKey2"] ;
    // Only the resource layer whose type matches the item's ResourceType is left visible.
    foreach (string key in UserData.Resource.Types) {
      _ae[key].Visible = (UserData.Resource[key].TYPE == arms.ResourceType);
    }

    _ae["CostNum"].String   = arms.ResourceUse.ToString();
    _ae["MainArmsIcon"].Visible = false;
    _ae["SubArmsIcon"].Visible = false;
    if( _arms.IsEquipMain ) {
      _ae["MainArmsIcon"].Visible = true;
    }
    if( _arms.IsEquipSub ) {
      _ae["SubArmsIcon"].Visible = true;
    }

    // The eight star slots work like this. Slots above RankMax are hidden, slots above Rank get
    // Star1, slots above RankMin up to Rank get Star3, and the rest get Star2. With RankMin 2,
    // Rank 4 and RankMax 6, slots 1–2 get Star2, 3–4 Star3, 5–6 Star1, and 7–8 are hidden.
    for( int index = 1 ; index <= 8 ; index++ ) {
      _ae[ "Rank" + index ].Visible = true ;

      if( arms.RankMax < index ) {
        //　最大ランク以上の場合は描画しない
        _ae[ "Rank" + index ].Visible = false ;
      } else if( ( arms.Rank ) < index ){
        _ae[ "Rank" + index ] = mAtlas[ "ListRarityStar1" ] ;
      }  else if( arms.RankMin < index  ) {
        _ae[ "Rank" + index ] = mAtlas[ "ListRarityStar3" ] ;
      } else {
        _ae[ "Rank" + index ] = mAtlas[ "ListRarityStar2" ] ;
      }
    }

    // Reads Army from Arms[Index], which in every shown caller is the same item as _arms. Values 1
    // to 3 highlight one button with "_2"; any other value highlights none.
    switch( Arms[Index].Army ) {
      case 1 :
        _ae["Select1"] = mAtlas["StatSelect1_2"];
        _ae["Select2"] = mAtlas["StatSelect2_1"];
        _ae["Select3"] = mAtlas["StatSelect3_1"];
        break;
      case 2:
        _ae["Select1"] = mAtlas["StatSelect1_1"];
        _ae["Select2"] = mAtlas["StatSelect2_2"];
        _ae["Select3"] = mAtlas["StatSelect3_1"];
        break;
      case 3:
        _ae["Select1"] = mAtlas["StatSelect1_1"];
        _ae["Select2"] = mAtlas["StatSelect2_1"];
        _ae["Select3"] = mAtlas["StatSelect3_2"];
        break;
      default:
        _ae["Select1"] = mAtlas["StatSelect1_1"];
        _ae["Select2"] = mAtlas["StatSelect2_1"];
        _ae["Select3"] = mAtlas["StatSelect3_1"];
        break;
    }
    //　アームズの製造元表示
    if( ( int )arms.Maker >= 0 ) {
      _ae["CompanyLogo"].Visible = true ;
      _ae["CompanyLogo"].Texture = mAtlas[ "CompanyLogo" + ( ( int )arms.Maker + 1 ) ] ;
    } else {
      _ae["CompanyLogo"].Visible = false ;
    }

    // Each stat's value comes from calling the item's DicStatus delegate. The rank image name is
    // "StaRank0" followed by the rank that ArmsParameterRank returns, so a rank of 3 gives
    // "StaRank03".
    string[] statusTexts = new string[] { "Power" , "Hit" , "Bullets" , "Delay" , "Range" };
    for( int num = 0 ; num < statusTexts.Length ; num++ ) {
      _ae[statusTexts[num] + "_Rank"] = mAtlas["StaRank0" + GameCalc.ArmsParameterRank(statusTexts[num], _arms.DicStatus[statusTexts[num]]())];
      _ae[statusTexts[num]].String = _arms.DicStatus[statusTexts[num]]().ToString();
    }

    // There are three layouts. Shields hide the Delay, Bullets, Hit and Range rows under a shield
    // label. Device and interruption arms keep Delay under an electronic label. All other arms
    // show every row under the DPS label.
    if (arms.Icon == WEAPON_ICON.SHIELD) {
      _ae["DpsFont"].String = OriginData.SysTexts["STATUS_SHIELD"];
      _ae["PowerFont"].Visible = false;
      _ae["ElectronFont"].Visible = false;
      _ae["ShieldFont"].Visible = true;
      _ae["DelayFont"].Visible = false;
      _ae["DelayLine1"].Visible = false;
      _ae["DelayLine2"].Visible = false;
      _ae["Delay"].Visible = false;
      _ae["Delay_Rank"].Visible = false;
      _ae["BulletsFont"].Visible = false;
      _ae["BulletsLine1"].Visible = false;
      _ae["BulletsLine2"].Visible = false;
      _ae["Bullets"].Visible = false;
      _ae["Bullets_Rank"].Visible = false;
      _ae["HitFont"].Visible = false;
      _ae["HitLine1"].Visible = false;
      _ae["HitLine2"].Visible = false;
      _ae["Hit"].Visible = false;
      _ae["Hit_Rank"].Visible = false;
      _ae["RangeFont"].Visible = false;
      _ae["RangeLine1"].Visible = false;
      _ae["RangeLine2"].Visible = false;
      _ae["Range"].Visible = false;
      _ae["Range_Rank"].Visible = false;
    } else if (arms.Icon == WEAPON_ICON.DEVICE || arms.Icon == WEAPON_ICON.INTERRUPTION) {
      _ae["DpsFont"].String = OriginData.SysTexts["STATUS_ELECTRONIC"];
      _ae["PowerFont"].Visible = false;
      _ae["ElectronFont"].Visible = true;
      _ae["ShieldFont"].Visible = false;
      _ae["DelayFont"].Visible = true;
      _ae["DelayLine1"].Visible = true;
      _ae["DelayLine2"].Visible = true;
      _ae["Delay"].Visible = true;
      _ae["Delay_Rank"].Visible = true;
      _ae["BulletsFont"].Visible = false;
      _ae["BulletsLine1"].Visible = false;
      _ae["BulletsLine2"].Visible = false;
      _ae["Bullets"].Visible = false;
      _ae["Bullets_Rank"].Visible = false;
      _ae["HitFont"].Visible = false;
      _ae["HitLine1"].Visible = false;
      _ae["HitLine2"].Visible = false;
      _ae["Hit"].Visible = false;
      _ae["Hit_Rank"].Visible = false;
      _ae["RangeFont"].Visible = false;
      _ae["RangeLine1"].Visible = false;
      _ae["RangeLine2"].Visible = false;
      _ae["Range"].Visible = false;
      _ae["Range_Rank"].Visible = false;
    } else {
      _ae["DpsFont"].String = OriginData.SysTexts["STATUS_DPS"];
      _ae["PowerFont"].Visible = true;
      _ae["ElectronFont"].Visible = false;
      _ae["ShieldFont"].Visible = false;
      _ae["DelayFont"].Visible = true;
      _ae["DelayLine1"].Visible = true;
      _ae["DelayLine2"].Visible = true;
      _ae["Delay"].Visible = true;
      _ae["Delay_Rank"].Visible = true;
      _ae["BulletsFont"].Visible = true;
      _ae["BulletsLine1"].Visible = true;
      _ae["BulletsLine2"].Visible = true;
      _ae["Bullets"].Visible = true;
      _ae["Bullets_Rank"].Visible = true;
      _ae["HitFont"].Visible = true;
      _ae["HitLine1"].Visible = true;
      _ae["HitLine2"].Visible = true;
      _ae["Hit"].Visible = true;
      _ae["Hit_Rank"].Visible = true;
      _ae["RangeFont"].Visible = true;
      _ae["RangeLine1"].Visible = true;
      _ae["RangeLine2"].Visible = true;
      _ae["Range"].Visible = true;
      _ae["Range_Rank"].Visible = true;
    }
    // DPS is computed from the master record together with the held item's Version.
    _ae["Dps"].String = GameCalc.GetArmsDps(arms , _arms.Version).ToString();

    // An element outside these four leaves the AttributeIcon image the page already had; RangeIcon
    // below works the same way.
    if( arms.Element == ELEMENT_TYPE.PHYSICAL ) {
      _ae["AttributeIcon"] = mAtlas["AttributeIcon_1"];
    }  else if( arms.Element == ELEMENT_TYPE.ENERGY ) {
      _ae["AttributeIcon"] = mAtlas["AttributeIcon_2"];
    } else if( arms.Element == ELEMENT_TYPE.GRAVITON ) {
      _ae["AttributeIcon"] = mAtlas["AttributeIcon_3"];
    } else if( arms.Element == ELEMENT_TYPE.OTHER ) {
      _ae["AttributeIcon"] = mAtlas["AttributeIcon_4"];
    }
    if( GameCalc.GetArmsRangeType(arms.Range_crt) == MOVE_TYPE.NEAR ) {
      _ae["RangeIcon"] = mAtlas["RangeIcon_1"];
    }  else if( GameCalc.GetArmsRangeType(arms.Range_crt) == MOVE_TYPE.MIDDLE ) {
      _ae["RangeIcon"] = mAtlas["RangeIcon_2"];
    } else if( GameCalc.GetArmsRangeType(arms.Range_crt) == MOVE_TYPE.FAR ) {
      _ae["RangeIcon"] = mAtlas["RangeIcon_3"];
    }

    //　スキル表示
    for (int i = 0; i < 3; i++) {
      string skillID = OriginData.Arms[_arms.AID].Skill[i];
      if( skillID != null && skillID != "NONE" ) {
        string skillName = OriginData.ArmSkills[skillID].Name;
        string skillText = string.Format(OriginData.Arms[_arms.AID].SkillText[i], OriginData.Arms[_arms.AID].SkillOpt[i]);
        _ae["Skill" + (1 + i)].Visible      = true ;
        _ae["Skill" + (1 + i)].String       = skillName;
        _ae["SkillLine" + (1 + i) + "_1"].Visible = true;
        _ae["SkillLine" + (1 + i) + "_2"].Visible = true;
        _ae["SkillInfo" + (1 + i)].Visible  = true ;
        _ae["SkillInfo" + (1 + i)].String   = skillText ;
      } else {
        _ae["Skill" + (1 + i)].Visible      = false ;
        _ae["SkillLine" + (1 + i) + "_1"].Visible = false;
        _ae["SkillLine" + (1 + i) + "_2"].Visible = false;
        _ae["SkillInfo" + (1 + i)].Visible  = false ;
      }
    }
  }
  #endregion

  #region Main/Disp
  /// <summary>
  /// The Lock value is passed to the slide control before each update. Taps are read only while no
  /// slide runs, and the else-if chain handles at most one tap per frame, checking Lock, then
  /// Select1, Select2 and Select3.
  /// </summary>
  public void Main() {
    switch( mState ) {
      case STATE.MAIN:
        mSlidePage.Lock = Lock;
        mSlidePage.Update();
        if (!mSlidePage.IsSlide) {
          if( mSlidePage.Now[ "Lock" ].Tap ) {
            TouchEffect.Se = "Se/sysse0008" ;
            // Locking adds the item to LockArms and unlocking removes it, so toggling on and then
            // off leaves no entry.
            Arms[ Index ].Lock = !Arms[ Index ].Lock ;
            mSlidePage.Now[ "Lock" ] = Arms[ Index ].Lock ? mAtlas["StatusKey2"] : mAtlas["StatusKey1"] ;
            if( Arms[ Index ].Lock ) {
              LockArms.Add( Arms[ Index ] );
            } else if( LockArms.Contains( Arms[ Index ] ) ) { 
              LockArms.Remove( Arms[ Index ] );
            }
          } else if( mSlidePage.Now["Select1"].Tap ) {
            TouchEffect.Se = "Se/sysse0008" ;
            // Tapping the highlighted button resets Army to 0. Tapping another sets Army to that
            // button's number and unhighlights the other two, so at most one is highlighted, as
            // SetArms also ensures.
            if( Arms[ Index ].Army == 1 ) {
              Arms[ Index ].Army = 0 ;
              mSlidePage.Now[ "Select1" ] = mAtlas["StatSelect1_1"] ;
            } else {
              Arms[ Index ].Army = 1 ;
              mSlidePage.Now[ "Select1" ] = mAtlas["StatSelect1_2"] ;
              mSlidePage.Now[ "Select2" ] = mAtlas["StatSelect2_1"] ;
              mSlidePage.Now[ "Select3" ] = mAtlas["StatSelect3_1"] ;
            }
          } else if( mSlidePage.Now["Select2"].Tap ) {
            TouchEffect.Se = "Se/sysse0008" ;
            if( Arms[ Index ].Army == 2 ) {
              Arms[ Index ].Army = 0 ;
              mSlidePage.Now[ "Select2" ] = mAtlas["StatSelect2_1"] ;
            } else {
              Arms[ Index ].Army = 2 ;
              mSlidePage.Now[ "Select2" ] = mAtlas["StatSelect2_2"] ;
              mSlidePage.Now[ "Select1" ] = mAtlas["StatSelect1_1"] ;
              mSlidePage.Now[ "Select3" ] = mAtlas["StatSelect3_1"] ;
            }
          } else if( mSlidePage.Now["Select3"].Tap ) {
            TouchEffect.Se = "Se/sysse0008" ;
            if( Arms[ Index ].Army == 3 ) {
              Arms[ Index ].Army = 0 ;
              mSlidePage.Now[ "Select3" ] = mAtlas["StatSelect3_1"] ;
            } else {
              Arms[ Index ].Army = 3 ;
              mSlidePage.Now[ "Select3" ] = mAtlas["StatSelect3_2"] ;
              mSlidePage.Now[ "Select1" ] = mAtlas["StatSelect1_1"] ;
              mSlidePage.Now[ "Select2" ] = mAtlas["StatSelect2_1"] ;
            }
          }
        }
        break ;
    }
  }
  /// <summary>
  /// Draws both pages every frame once they exist, whichever one is on screen.
  /// </summary>
  public void Disp() {
    if( mAe != null ) {
      if( mAe[ (int)AEDATA.BASE1 ] != null ) { mAe[ (int)AEDATA.BASE1 ].Disp() ; }
      if( mAe[ (int)AEDATA.BASE2 ] != null ) { mAe[ (int)AEDATA.BASE2 ].Disp() ; }
    }
  }
  #endregion

  #region On/Off
  /// <summary>
  /// Requires Init. It fills and plays the current page, enters MAIN so Main reacts, and starts a
  /// fresh LockArms.
  /// </summary>
  public void DispOn() {
    TouchEffect.Se = "Se/sysse0012" ;
    IsActive = true ;
    SetArms( mSlidePage.Now , Arms[ Index ] );
    mSlidePage.Now.Play() ;

    mState = STATE.MAIN;

    LockArms.Clear() ;
  }
  /// <summary>
  /// Stops both pages, empties the shown card layer, leaves MAIN, and frees the current item's card
  /// atlas.
  /// </summary>
  public void DispOff() { 
    IsActive = false ;
    mAe[0].Stop() ;
    mAe[1].Stop() ;
    mSlidePage.Now[ "Arms" ] = new AeLayer() ;

    mState = STATE.NONE;

    if( Arms != null && Arms[ Index ] != null ) {
      ArmsDelete( Arms[ Index ].AID );
    }
  }
  #endregion

}
#endregion
