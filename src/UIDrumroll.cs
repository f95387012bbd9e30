/*
 * Four-digit number entry built from rolling reels: each Reel shows one decimal digit, and
 * UIDrumroll adds the reels into a value from 0 to 9999. Load starts asynchronous creation of the
 * atlas, the base player and each reel's three players. Init must run only after those callbacks
 * have filled them, because it attaches every reel into the base and sets the flag that Main and
 * Disp check. Each frame, Main checks the four base buttons first and advances the reels only when
 * none was tapped. A reel moves between idle, manual-scroll and auto-scroll steps by swapping its
 * MainFunc delegate, and Disp draws the base and then every reel inside a mask.
 */
using System;
using UnityEngine;

// ドラムロール
public class UIDrumroll
{
    /// <summary>
    /// Digit textures are looked up in this atlas by name, and Init hands it to every reel.
    /// </summary>
    private Garrimex.Atlas m_Atlas;
    private Garrimex.AePlayer m_AeBase;
    private Garrimex.Mask m_Mask;

    // ハンドラ
    public System.Action OnTapOK;
    public System.Action OnTapCancel;
    public System.Action OnOverMax;
    public System.Action OnUnderMin;

    /// <summary>
    /// A drag of this many units moves the number animation by MAX_ANIM_FRAME frames; see the
    /// scaling in Main_ManualScroll.
    /// </summary>
    private const float AREA_HEIGHT = 128.0f;
    private const Int32 MAX_ANIM_FRAME = 102;
    /// <summary>
    /// SetNumberAll clamps to this value, and GetMaxNum clamps MaxNum's result to it.
    /// </summary>
    private const Int32 MAX_NUM = 9999;
    private const Int32 MAX_KETA = 4; // 入力できる桁数（1000, 100, 10, 1））
    /// <summary>
    /// Auto-scroll speed never decays below this value.
    /// </summary>
    private const float ADJUST_SPEED = 3f;  // 誤差吸収用の速度
    private const float SPEED_DOWN_VALUE = 1f;  // 上がるときの減速速度

    /// <summary>
    /// Frame layout of the number animation: UP to DOWN is the segment played when rolling with
    /// positive DeltaY, DOWN to MAX is the segment for negative DeltaY, and IDOL holds the digit
    /// still.
    /// </summary>
    private enum AE_FRAME
    {
	    IDOL = 0,
	    UP = 2,
	    DOWN = 53,
	    MAX = 102
    };

    // リール
    private class Reel
    {
	    /// <summary>
	    /// ROLL advances frames and steps digits; CHECK runs once after a slow release to choose
	    /// where to settle and then hands over to ROLL; END is set when the reel settles.
	    /// </summary>
	    private enum STATUS
	    {
		    ROLL,
		    CHECK,
		    END
	    };

	    private System.Action MainFunc;

	    private Garrimex.Atlas m_Atlas;
	    public Garrimex.AePlayer m_AeMain;
	    public Garrimex.AePlayer m_AeMainTop;
	    public Garrimex.AePlayer m_AeNumber;
	    private float m_Frame;
	    /// <summary>
	    /// Offset from the segment start. A manual drag adds MAX_ANIM_FRAME * DeltaY / AREA_HEIGHT,
	    /// so a 64-unit drag adds 102 * 64 / 128 = 51 frames.
	    /// </summary>
	    private float m_Frame_Add;
	    private float m_Speed;
	    private bool mAdjustFlag;	// 微調整中
	    /// <summary>
	    /// True while rolling through UP..DOWN (digit counts up), false while rolling through
	    /// DOWN..MAX (digit counts down).
	    /// </summary>
	    private bool mRotDirection; // 数字の回転方向
	    private STATUS status;

	    public int m_Place
	    {
		    get;
		    private set;
	    }
	    public int m_Number
	    {
		    get;
		    private set;
	    }

	    public int m_PlaceNumber { get { return m_Number * m_Place; } }

	    /// <summary>
	    /// In CHECK, a frame below this value, measured from 0 or from DOWN, makes the reel reverse
	    /// direction and step the digit.
	    /// </summary>
	    private float mFrameHalf = 25;

	    /// <summary>
	    /// i is the reel index, and m_Place is 10^i, so reel 0 holds ones and reel 3 holds
	    /// thousands (10^3 = 1000). Layer names are 1-based, so reel 0 goes into the base layer
	    /// "mainarea1". The top player is nested in the main player's "MainArea" layer, whose Edge
	    /// the idle and auto steps test.
	    /// </summary>
	    public void Init( Garrimex.Atlas _atlas, Garrimex.AePlayer _aeBase, int i )
	    {
		    MainFunc = Main_Idol;

		    m_Place = (int)Mathf.Pow( 10, i );
		    m_Atlas = _atlas;

		    // The number player is paused; the scroll steps set its Frame directly each update.
		    m_AeNumber.Pause = true;

		    mAdjustFlag = false;

		    // ボタン追加
		    _aeBase[ "mainarea" + ( i + 1 ) ] = new Garrimex.AeLayerAe( m_AeMain );

		    // ドラムロールエリア追加
		    m_AeMain[ "MainArea" ] = new Garrimex.AeLayerAe( m_AeMainTop );
	    }

	    /// <summary>
	    /// Fields are nulled after deletion, so a second call skips them.
	    /// </summary>
	    public void Delete()
	    {
		    if( m_AeMain != null )
		    {
			    m_AeMain.Delete();
			    m_AeMain = null;
		    }
		    if( m_AeMainTop != null )
		    {
			    m_AeMainTop.Delete();
			    m_AeMainTop = null;
		    }
		    if( m_AeNumber != null )
		    {
			    m_AeNumber.Delete();
			    m_AeNumber = null;
		    }
	    }

	    public void Play()
	    {
		    m_AeMain.Play();
		    m_AeMainTop.Play();
		    m_AeNumber.Play();
	    }
	    public void Stop()
	    {
		    m_AeMain.Stop();
		    m_AeMainTop.Stop();
		    m_AeNumber.Stop();
	    }

	    public void Idol()
	    {
		    m_AeNumber.Frame = (int)AE_FRAME.IDOL;    //	静止
		    MainFunc = Main_Idol;
	    }

	    public void Disp()
	    {
		    // The number player follows the main player's position before it is drawn.
		    m_AeNumber.X = m_AeMain.X;
		    m_AeNumber.Y = m_AeMain.Y;
		    m_AeNumber.Disp();
	    }
	    public void Main()
	    {
		    if( MainFunc != null )
		    {
			    MainFunc();
		    }
	    }

	    /// <summary>
	    /// Waits for an Edge on the main area, then copies the current frame so manual scrolling
	    /// continues from it.
	    /// </summary>
	    private void Main_Idol()
	    {
		    if( m_AeMain[ "MainArea" ].Edge )
		    {
			    MainFunc = Main_ManualScroll;
			    m_Frame = m_AeNumber.Frame;
		    }

		    m_AeNumber.Frame = (int)AE_FRAME.IDOL;    //	静止
	    }
	    /// <summary>
	    /// While the touch is held, positive DeltaY rolls through UP..DOWN and negative through
	    /// DOWN..MAX. On release, a DeltaY larger than 30 flings the reel with that speed. A slower
	    /// release with the reel off rest starts a CHECK settle, and otherwise the reel returns to
	    /// idle.
	    /// </summary>
	    private void Main_ManualScroll()
	    {
		    mAdjustFlag = false;

		    if( Garrimex.Touch.End( 0 ) )
		    {
			    bool bStop = false;

			    float y = Garrimex.Touch.DeltaY( 0 );
			    float abs_y = Mathf.Abs( y );

			    if( abs_y > 30.0f )
			    {
				    bStop = true;
			    }

			    if( !bStop )
			    {
				    if( m_AeNumber.Frame != (int)AE_FRAME.IDOL )
				    {
					    m_Speed = ADJUST_SPEED;
					    MainFunc = Main_AutoScroll;
					    status = STATUS.CHECK;
				    }
				    else
				    {
					    MainFunc = Main_Idol;
				    }
			    }
			    else
			    {
				    // Positive DeltaY gives true, so the fling keeps the drag's direction.
				    mRotDirection = ( y < 0 ) ? false : true;
				    m_Speed = Mathf.Abs( y );
				    MainFunc = Main_AutoScroll;
				    status = STATUS.ROLL;
			    }
		    }
		    else if( Garrimex.Touch.Push( 0 ) )
		    {
			    if( Garrimex.Touch.DeltaY( 0 ) > 0 )
			    {
				    if( !mRotDirection )
				    {
					    m_Number--;
					    SetNumber( m_Number );
					    // Reversing from down to up steps the digit back and mirrors the frame
					    // about DOWN. For example, frame 60 gives an offset of 53 - (60 - 53) =
					    // 46.
					    m_Frame_Add = (int)AE_FRAME.DOWN - ( m_AeNumber.Frame - (int)AE_FRAME.DOWN );
				    }
				    else
				    {
					    m_Frame_Add += MAX_ANIM_FRAME * ( Garrimex.Touch.DeltaY( 0 ) / AREA_HEIGHT );
				    }

				    mRotDirection = true;
				    m_Frame = (int)AE_FRAME.UP;
				    m_Frame += m_Frame_Add;

				    // Past DOWN the segment wraps: the offset clears, the frame returns to UP and
				    // the digit goes up by one.
				    if( m_Frame > (int)AE_FRAME.DOWN )
				    {
					    m_Frame_Add = 0;
					    m_Frame = (int)AE_FRAME.UP;
					    m_Number++;
					    SetNumber( m_Number );
				    }
			    }
			    else if( Garrimex.Touch.DeltaY( 0 ) < 0 )
			    {
				    if( mRotDirection )
				    {
					    m_Number++;
					    SetNumber( m_Number );
					    // Reversing from up to down steps the digit forward; for example, frame 40
					    // gives an offset of 13, so the frame becomes 53 + 13 = 66.
					    m_Frame_Add = (int)AE_FRAME.DOWN - m_AeNumber.Frame;
				    }
				    else
				    {
					    m_Frame_Add -= MAX_ANIM_FRAME * ( Garrimex.Touch.DeltaY( 0 ) / AREA_HEIGHT );
				    }

				    mRotDirection = false;
				    m_Frame = (int)AE_FRAME.DOWN;
				    m_Frame += m_Frame_Add;
				    // Reaching MAX wraps the downward segment back to DOWN and lowers the digit.
				    if( m_Frame >= (int)AE_FRAME.MAX )
				    {
					    m_Frame_Add = 0;
					    m_Frame = (int)AE_FRAME.DOWN;
					    m_Number--;
					    SetNumber( m_Number );
				    }
			    }

			    m_AeNumber.Frame = (int)m_Frame;
		    }
	    }
	    /// <summary>
	    /// A new Edge returns control to manual scrolling. Otherwise speed drops by 1 per call down
	    /// to ADJUST_SPEED: a fling of 10 gives 9, 8, ... 3, 3. Each speed is added to the frame
	    /// offset.
	    /// </summary>
	    private void Main_AutoScroll()
	    {
		    if( m_AeMain[ "MainArea" ].Edge )
		    {
			    MainFunc = Main_ManualScroll;
			    m_Frame = m_AeNumber.Frame;
			    status = STATUS.ROLL;
		    }
		    else
		    {
			    m_Speed -= SPEED_DOWN_VALUE;

			    if( m_Speed < ADJUST_SPEED )
			    {
				    m_Speed = ADJUST_SPEED;
			    }

			    m_Frame_Add += m_Speed;

			    switch( status )
			    {
			    case STATUS.ROLL:
				    // ・停止位置合わせのアニメ開始
				    if( m_Speed <= ADJUST_SPEED )
				    {
					    mAdjustFlag = true;
				    }

				    if( mRotDirection )
				    {
					    m_Frame = (int)AE_FRAME.UP;
					    m_Frame += m_Frame_Add;
					    if( m_Frame >= (int)AE_FRAME.DOWN )
					    {
						    m_Frame_Add = 0;
						    m_Frame = (int)AE_FRAME.UP;
						    m_Number++;
						    SetNumber( m_Number );

						    if( mAdjustFlag )
						    {
							    MainFunc = Main_Idol;
							    status = STATUS.END;
						    }
					    }
				    }
				    else
				    {
					    m_Frame = (int)AE_FRAME.DOWN;
					    // Subtracting the negated offset adds it, so the frame is DOWN plus the
					    // offset.
					    m_Frame -= m_Frame_Add * -1;
					    if( m_Frame >= (int)AE_FRAME.MAX )
					    {
						    m_Frame_Add = 0;
						    m_Frame = (int)AE_FRAME.DOWN;
						    m_Number--;
						    SetNumber( m_Number );

						    if( mAdjustFlag )
						    {
							    MainFunc = Main_Idol;
							    status = STATUS.END;
						    }
					    }
				    }
				    break;
			    // Entered with speed already at ADJUST_SPEED, so ROLL sets mAdjustFlag on the next
			    // call and the reel stops at its next wrap.
			    case STATUS.CHECK:
				    // 停止位置をチェック
				    if( mRotDirection )
				    {
					    if( m_AeNumber.Frame < mFrameHalf )
					    {
						    mRotDirection = false;
						    m_Frame_Add = (int)AE_FRAME.DOWN - m_AeNumber.Frame;
						    // For example, frame 10 gives an offset of 43 and a frame of 102 - 10
						    // = 92.
						    m_Frame = (int)AE_FRAME.MAX - m_AeNumber.Frame;
						    m_Number++;
						    SetNumber( m_Number );
					    }
				    }
				    else
				    {
					    // Frame relative to DOWN; for example, frame 60 gives idx 7, then an
					    // offset and frame of 46.
					    Int32 idx = m_AeNumber.Frame - (int)AE_FRAME.DOWN;
					    if( idx < mFrameHalf )
					    {
						    mRotDirection = true;
						    m_Frame_Add = (int)AE_FRAME.DOWN - idx;
						    m_Frame = (int)AE_FRAME.DOWN - idx;
						    m_Number--;
						    SetNumber( m_Number );
					    }
				    }

				    status = STATUS.ROLL;
				    break;
			    }

			    m_AeNumber.Frame = (int)m_Frame;
		    }
	    }

	    // テクスチャ変更
	    private void ChangeNumberTexture()
	    {
		    for (int i = 0; i < 7; ++i)
		    {
			    // 数字からTEXの添字を算出
			    Int32 n = m_Number - 3 + i;
			    if (n < 0)
			    {
				    n += 10;
			    }
			    if (n > 9)
			    {
				    n -= 10;
			    }

			    m_AeNumber[ string.Format( "DR_number{0}", i ) ] = m_Atlas[string.Format("DR_number{0}", n)];
		    }
	    }

	    // 数値設定
	    public void SetNumber(Int32 num)
	    {
		    while (num < 0)
		    {
			    num += 10;
		    }
		    while (num > 9)
		    {
			    num -= 10;
		    }

		    m_Number = num;

		    ChangeNumberTexture();
	    }
    }
    /// <summary>
    /// Indexed by place: reel 0 is ones and reel 3 is thousands. The objects themselves are created
    /// in Load.
    /// </summary>
    private Reel[] m_Reel = new Reel[MAX_KETA];

    /// <summary>
    /// Callers may replace this; GetMaxNum clamps its result into 0..MAX_NUM.
    /// </summary>
    public Func<int> MaxNum = () => { return MAX_NUM; };
    public Func<int> MinNum = () => { return 0; };


    public UIDrumroll()
    {
    }

    /// <summary>
    /// Every creation is asynchronous, so fields stay null until their callbacks run.
    /// </summary>
    public void Load()
    {
	    Loader.Atlas.CreateAsync( "Atlas/Drumroll", ( Garrimex.Atlas atlas ) =>
	    {
		    m_Atlas = atlas;
	    } );

	    Loader.AePlayer.CreateAsync( "Ae/DrumrollBase", "Atlas/Drumroll", ( Garrimex.AePlayer ae ) =>
	    {
		    m_AeBase = ae;
	    } );

	    // リソース読み込み
	    for (int i = 0; i < m_Reel.Length; ++i)
	    {
		    // Each iteration copies the loop index, so every callback writes into its own reel.
		    int wk = i;

		    m_Reel[wk] = new Reel();

		    Loader.AePlayer.CreateAsync("Ae/DrumrollMain", "Atlas/Drumroll", (Garrimex.AePlayer ae) =>
		    {
			    m_Reel[wk].m_AeMain = ae;
			    ae.name = ae.name + "[" + wk + "]";
		    });
		    Loader.AePlayer.CreateAsync("Ae/DrumrollMainTop", "Atlas/Drumroll", (Garrimex.AePlayer ae) =>
		    {
			    m_Reel[wk].m_AeMainTop = ae;
			    ae.name = ae.name + "[" + wk + "]";
		    });
		    Loader.AePlayer.CreateAsync("Ae/DrumrollNumber", "Atlas/Drumroll", (Garrimex.AePlayer ae) =>
		    {
			    m_Reel[wk].m_AeNumber = ae;
			    ae.name = ae.name + "[" + wk + "]";
		    });
	    }
    }
    /// <summary>
    /// m_Reel is set to null here, and Play, Stop, SetNumberAll and GetNumber check for that.
    /// </summary>
    public void Delete()
    {
	    if (m_Atlas != null)
	    {
		    m_Atlas.Delete();
		    m_Atlas = null;

		    Loader.Atlas.Clear("Atlas/Drumroll");
	    }
	    if (m_AeBase != null)
	    {
		    m_AeBase.Delete();
		    m_AeBase = null;
	    }

	    // リール削除
	    if (m_Reel != null)
	    {
		    for (int i = 0; i < m_Reel.Length; ++i)
		    {
			    m_Reel[i].Delete();
			    m_Reel[i] = null;
		    }
		    m_Reel = null;
	    }
    }

    private bool m_bInit;

    private Rect m_MaskRect;

    /// <summary>
    /// Sets the flag that enables Disp and Main, then starts every reel at digit 0.
    /// </summary>
    public void Init()
    {
	    m_bInit = true;

	    // リール
	    for (int i = 0; i < m_Reel.Length; ++i)
	    {
		    m_Reel[i].Init(m_Atlas, m_AeBase, i);
		    m_Reel[i].SetNumber(0);
	    }

	    Loader.AePlayer.Clear();
	    Loader.AeBinary.Clear("Ae/DrumrollBase");
	    Loader.AeBinary.CreateAsync("Ae/DrumrollMain");
	    Loader.AeBinary.CreateAsync("Ae/DrumrollMainTop");
	    Loader.AeBinary.CreateAsync("Ae/DrumrollMain");

	    m_Mask = new Garrimex.Mask();
	    // Disp draws the backdrop four times this width (192 * 4 = 768) and this height.
	    m_MaskRect.width = 192;
	    m_MaskRect.height = 448;
    }

    // 演算開始
    public void Play()
    {
	    if (m_AeBase != null)
	    {
		    m_AeBase.Play();
	    }

	    if (m_Reel != null)
	    {
		    for (int i = 0; i < m_Reel.Length; ++i)
		    {
			    if (m_Reel[i] != null)
			    {
				    m_Reel[i].Play();
			    }
		    }
	    }
    }
    // 演算停止
    public void Stop()
    {
	    if (m_AeBase != null)
	    {
		    m_AeBase.Stop();
	    }

	    if (m_Reel != null)
	    {
		    for (int i = 0; i < m_Reel.Length; ++i)
		    {
			    if (m_Reel[i] != null)
			    {
				    m_Reel[i].Stop();
			    }
		    }
	    }
    }

    /// <summary>
    /// _idx indexes m_Reel directly, so it must be 0 to 3; num wraps as in Reel.SetNumber.
    /// </summary>
    public void SetNumber( int _idx, int num )
    {
	    m_Reel[ _idx ].SetNumber( num );
    }

    /// <summary>
    /// After clamping, each digit is (num % (place * 10)) / place. For example, 1234 at place 10
    /// gives 1234 % 100 = 34, then 34 / 10 = 3.
    /// </summary>
    public void SetNumberAll( int num )
    {
	    if( num < 0 )
		    num = 0;
	    if( num > MAX_NUM )
		    num = MAX_NUM;

	    if( m_Reel != null )
	    {
		    for( int i = 0; i < m_Reel.Length; ++i )
		    {
			    if( m_Reel[ i ] != null )
			    {
				    int place = num % ( m_Reel[ i ].m_Place * 10 );
				    place /= m_Reel[ i ].m_Place;
				    this.SetNumber( i, place );
			    }
		    }
	    }
    }

    /// <summary>
    /// Adds each reel's digit times its place; digits 1, 2, 3, 4 on reels 3 down to 0 give 1234. A
    /// null reel adds nothing.
    /// </summary>
    public int GetNumber() 
    {
	    int num = 0;

	    if( m_Reel != null )
	    {
		    for( int i = 0; i < m_Reel.Length; ++i )
		    {
			    if( m_Reel[ i ] != null )
			    {
				    num += m_Reel[ i ].m_PlaceNumber;
			    }
		    }
	    }
	    return num;
    }

    /// <summary>
    /// The base is drawn first. Then, between the mask's Start and End, the black backdrop and
    /// every reel are drawn.
    /// </summary>
    public void Disp()
    {
	    if (!m_bInit)
		    return;

	    m_AeBase.Disp();

	    // マスク
	    m_Mask.Start();
	    m_Mask.Clear(1.0f);

	    m_Mask.Disp(m_Atlas["BackBlack"], m_MaskRect.x, m_MaskRect.y, m_MaskRect.width * 4, m_MaskRect.height, false);

	    // 左から数字のリールを描画
	    for (int i = 0; i < m_Reel.Length; ++i)
	    {
		    m_Reel[i].Disp();
	    }

	    m_Mask.End();
    }
    /// <summary>
    /// Only one button is handled per frame, checked in order. Each button returns every reel to
    /// idle, and the reels advance only when no button was tapped.
    /// </summary>
    public void Main()
    {
	    if (!m_bInit)
		    return;

	    if (m_AeBase[ ( "DR_button1" ) ].Tap)
	    {
		    TouchEffect.Se = "Se/sysse0002";
		    SetNumberAll( 1000 );
		    for( int i = 0; i < m_Reel.Length; ++i )
			    m_Reel[ i ].Idol();
	    }
	    else if (m_AeBase[ ( "DR_button2" ) ].Tap)
	    {
		    TouchEffect.Se = "Se/sysse0002";
		    SetNumberAll( 100 );
		    for( int i = 0; i < m_Reel.Length; ++i )
			    m_Reel[ i ].Idol();
	    }
	    else if (m_AeBase[ ( "DR_button3" ) ].Tap)
	    {
		    // OKがタップされた
		    TouchEffect.Se = "Se/sysse0002";
		    for( int i = 0; i < m_Reel.Length; ++i )
			    m_Reel[ i ].Idol();

		    if (OnTapOK != null)
		    {
			    OnTapOK();
		    }
	    }
	    else if (m_AeBase[("DR_button4")].Tap)
	    {
		    //NGがタップされた
		    TouchEffect.Se = "Se/sysse0003";
		    for( int i = 0; i < m_Reel.Length; ++i )
			    m_Reel[ i ].Idol();

		    if (OnTapCancel != null)
		    {
			    OnTapCancel();
		    }
	    }
	    else
	    {
		    // リール更新
		    for (int i = 0; i < m_Reel.Length; ++i)
		    {
			    m_Reel[i].Main();
		    }
	    }
    }

    /// <summary>
    /// Returns MAX_NUM when MaxNum is null; otherwise its result is clamped, so 12000 gives 9999
    /// and -5 gives 0.
    /// </summary>
    private Int32 GetMaxNum()
    {
	    if (MaxNum != null)
	    {
		    int ret = MaxNum();
		    ret = Mathf.Max(ret, 0);
		    ret = Mathf.Min(ret, MAX_NUM);

		    return ret;
	    }

	    return MAX_NUM;
    }

    private Int32 GetMinNum()
    {
	    if (MinNum != null)
	    {
		    int ret = 100;
		    ret = Mathf.Max(ret, 0);
		    ret = Mathf.Min(ret, MAX_NUM);

		    return ret;
	    }

	    return 0;
    }
}
