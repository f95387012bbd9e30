/*
 * Swipes between two pages: Now is the page on show and Next is the one slid in. While idle, a
 * released touch inside the optional tap area whose horizontal travel exceeds the enable threshold
 * starts a left or right slide. SlideLeft and SlideRight may also be called directly, and Lock
 * does not stop those calls. During a slide, Update moves both players along an ease-in-out curve
 * over the slide time. It then swaps Now and Next, stops the old page and raises OnSlideEnd.
 * Enable turns all updating on or off.
 */
using System;
using UnityEngine;


//---------------------------------
//  クラス：摘要ページ
//---------------------------------
public class UISlidePage
{
    //クラス：摘要ページ
    private enum STATE {
        IDLE,//停止
        SLIDE,//摘要中
    }

    /// <summary>
    /// Default horizontal travel, in touch units, that a release must exceed to count as a swipe.
    /// </summary>
    private const float SLIDE_ENABLE = 30.0f;
    /// <summary>
    /// Default slide duration in seconds, measured with Time.deltaTime.
    /// </summary>
    private const float SLIDE_TIME = 0.7f;

    private STATE mState;
    private Vector2 mTargetPos;
    private Vector2 mOriginePos;
    private float mTimerCount;
    private float mWaitTimer;
    private float mSlideEnable;
    private float mSlideTime;
    /// <summary>
    /// True during a left slide, where Next stays 1920 to the right of Now; false during a right
    /// slide.
    /// </summary>
    private bool mPlus;
    private Garrimex.AeLayer mTapArea;
    private AnimationCurve mCurve=AnimationCurve.EaseInOut(0,0,1,1);

    //表示ページ、隠れページ、摘要処理

    public UISlidePage(Garrimex.AePlayer now ,Garrimex.AePlayer next , Garrimex.AeLayer tapArea = null , float enable = SLIDE_ENABLE , float time = SLIDE_TIME)
    {
        Now = now;
        Next = next;
        OnSlideRight = null;
        OnSlideLeft = null;
        mSlideEnable = enable;
        mSlideTime = time;
        mTapArea = tapArea;
        Enable = true;
        Lock = false;
    }

    public void Delete()
    {
        Now = null;
        Next = null;
        mCurve = null;
        mTapArea = null;
    }

    public void Update()
    {
        if (Enable == false)
        {
            return;
        }
        switch (mState)
        {
            case STATE.IDLE:

                if ( Garrimex.Touch.End() && IsTapArea && Lock==false )
                {
                    // Travel is measured from where the touch started; a start at 500 and a
                    // release at 450 gives -50, which slides left.
                    float tmp_enable = Garrimex.Touch.X() - Garrimex.Touch.StartX();
                    if (Mathf.Abs(tmp_enable) > mSlideEnable)
                    {
                        if (tmp_enable < 0)
                        {
                            SlideLeft();
                        }
                        else
                        {
                            SlideRight();
                        }
                    }
                }

                break;
            case STATE.SLIDE:
                {
                    if (mTimerCount < mWaitTimer)
                    {
                        mTimerCount += Time.deltaTime;

                        // Time is normalised to 0..1; with the defaults, 0.35 s gives t = 0.5 on
                        // the symmetric ease curve.
                        float t = mCurve.Evaluate(mTimerCount / mWaitTimer);

                        Vector2 pos = Vector2.Lerp(mOriginePos, mTargetPos, t);

                        if (mPlus == true)
                        {
                            // At t = 0.5 of a left slide, pos.x is 960, so Now sits at -960 and
                            // Next at 960.
                            Now.X = -pos.x;
                            Next.X = -pos.x + 1920;
                        }
                        else
                        {
                            Now.X = -pos.x;
                            Next.X = -pos.x - 1920;
                        }
                    }
                    else
                    {
                        // The swapped-in page is set to exactly 0, so the last interpolation step
                        // leaves no drift.
                        Garrimex.AePlayer tmp = Now;
                        Now = Next;
                        Now.X = 0;
                        Next = tmp;
                        Next.Stop();
                        if( OnSlideEnd != null )
                            OnSlideEnd();
                        mState = STATE.IDLE;
                    }
                }
                break;
        }
    }
    public bool IsSlide
    {
        get
        {
            return mState == STATE.SLIDE;
        }
    }
    public bool Lock
    {
        get;
        set;
    }
    /// <summary>
    /// The callback fires before the slide. Next starts playing at +1920, and the target moves the
    /// content left.
    /// </summary>
    public void SlideLeft()
    {
        if (OnSlideLeft!=null)
        {
            OnSlideLeft();
        }

        Next.Play();
        Next.X = 1920;

        mTargetPos = new Vector2(1920,0);
        mPlus=true;

        mState = STATE.SLIDE;
        mOriginePos = new Vector2(0,0);
        mTimerCount=0;
        mWaitTimer = mSlideTime;
    }

    public void SlideRight()
    {
        if (OnSlideRight != null)
        {
            OnSlideRight();
        }

        Next.Play();

        Next.X = -1920;
        mTargetPos = new Vector2(-1920,0);
        mPlus=false;

        mState = STATE.SLIDE;
        mOriginePos = new Vector2(0,0);
        mTimerCount=0;
        mWaitTimer = mSlideTime;
    }

    public bool Enable
    {
        get;
        set;
    }

    public Garrimex.AePlayer Now { get; private set; }
    public Garrimex.AePlayer Next { get; private set; }

    //　スライド開始のタップ座標チェック用
    private bool IsTapArea
    {
        get
        {
            // Without a tap area, any touch counts.
            return mTapArea == null ? true : mTapArea.Tap;
        }
    }

    public System.Action OnSlideRight;
    public System.Action OnSlideLeft;
    public System.Action OnSlideEnd;

}
