/*
 * Moves a map camera by touch. Run, called each frame by its owner, counts the fingers inside a
 * 1920×1080 area and advances a phase machine. One finger drags the map, and releasing it starts a
 * flick that decays along a curve. Two fingers pinch to zoom, and FocusStart glides to an object
 * over a set time. Every move goes through position, which clamps x and z to the range 0..mapSize;
 * every zoom goes through zoom, which clamps the camera's local z between minZoom and maxZoom.
 * Start letterboxes the viewport to 16:9.
 */
using UnityEngine;

public class SpaceMap_Camera : MonoBehaviour {

	//==============================================================================
	// 定 数
	//==============================================================================
	private const int MIN_INERTIA_FRAME = 30;
	private const int MAX_INERTIA_FRAME = 150;
	/// <summary>
	/// A flick delta at or above this length gets the full speed.
	/// </summary>
	private const float MAX_DISTANCE = 400f;
	private const float MAX_SPEED = 150f;



	//==============================================================================
	// メンバ変数
	//==============================================================================
	[SerializeField] private Camera m_Camera;					//!< カメラ
	[SerializeField] private AnimationCurve m_InertiaCurve;		//!< 慣性カーブ
	[SerializeField] private AnimationCurve m_FocusCurve;		//!< 補間カーブ

	private PHASE m_Phase;							//!< 現在のフェイズ
	private int m_FingerCount;						//!< 指の数
	private int m_Frame;							//!< 慣性の為のフレーム数
	private int m_MaxFrame;							//!< 最大フレーム
	private float m_BeforeDistance;					//!< ピンチの前の距離
	/// <summary>
	/// Initial flick velocity on the map's x/z plane, which the inertia curve scales down frame by
	/// frame.
	/// </summary>
	private Vector2 m_Speed;
	private Garrimex.Rect m_TouchRect;

	//--- ピン点 
	private float m_FocusCount;								//!< ピン点カウント
	private Vector3 m_FocusStartPos;
	private GameObject m_FocusTarget;

	/// <summary>
	/// While true, touches do not end a completed focus.
	/// </summary>
	public bool focusLock = false;

	/// <summary>
	/// Upper bounds for x and z; the lower bound is 0.
	/// </summary>
	public Vector3 mapSize;

	//==============================================================================
	// Get/Set アクセサ
	//==============================================================================
	public bool IsFocus
	{
		// Becomes true only after the glide time has elapsed.
		get{ return ( (m_Phase == PHASE.FOCUS  && m_FocusCount >= m_FocusTime) ? true : false ); }
	}

	public Camera getCamera
	{
		get{ return m_Camera; }
	}

	//==============================================================================
	// UNITY 定義関数
	//==============================================================================
	/**
	 * オブジェ生成時に一度だけ呼ばれる
	 */
	void Awake()
	{
		// A 1920×1080 area starting at (-960, -540); only touches inside it are counted as
		// fingers.
		m_TouchRect = new Garrimex.Rect { X = -960, Y = -540, W = 1920, H = 1080 };
	}

	/**
	 * １フレーム目の描画が始まる前に必ず一度呼ばれる
	 */
	void Start()
	{
		SetRect();
	}

	//==============================================================================
	// public 関数
	//==============================================================================
	/**
	 * 毎フレーム呼ばれるメインループ
	 */
	public void Run()
	{
		// Returns early when the component is disabled; the owner must call Run itself.
		if( enabled == false ) return;

		//--- 指の数を調べる---
		m_FingerCount = 0;
		// A finger counts when its touch has not ended and either begins or is held inside the
		// area.
		if( Garrimex.Touch.End(0) == false )
		{
			if( Garrimex.Touch.CheckEdge( m_TouchRect, 0) || Garrimex.Touch.CheckPush( m_TouchRect,0) ) ++m_FingerCount;
		}

		if( Garrimex.Touch.End(1) == false )
		{
			if( Garrimex.Touch.CheckEdge( m_TouchRect, 1) || Garrimex.Touch.CheckPush( m_TouchRect,1) ) ++m_FingerCount;
		}





		switch( m_Phase )
		{
		case PHASE.NONE:						//--- 何も無し ---
			// From NONE, one finger starts a drag, and two record the starting pinch distance for
			// ZOOM.
			if(  m_FingerCount == 1 )
			{
				m_Phase = PHASE.MOVE;
			}
			else if( m_FingerCount == 2 )
			{
				Vector2 prev_pos1 = new Vector2( Garrimex.Touch.X(0), Garrimex.Touch.Y(0) );
				Vector2 prev_pos2 = new Vector2( Garrimex.Touch.X(1), Garrimex.Touch.Y(1) );
				
				m_BeforeDistance = Vector2.Distance(prev_pos1, prev_pos2);
				m_Phase = PHASE.ZOOM;
			}
			break;

		case PHASE.MOVE:						//--- マップ移動中 ---
			// A flick is recognised when finger 0 ends. Its last delta sets the speed: a delta of
			// (300, 0) gives 300 / 400 = 0.75, speed 112.5 and 112 frames, while (20, 0) gives 7.5
			// and the 30-frame minimum.
			if( m_FingerCount == 0 && Garrimex.Touch.End(0) )//--- フリックされた ---
			{
				//--- フリックスピード計算 ---
				Vector3 velocity = new Vector3( Garrimex.Touch.DeltaX(0), 0, Garrimex.Touch.DeltaY(0) );
				float distance = Vector3.Distance( Vector3.zero, velocity );
				float distance_per = Mathf.Min( distance / MAX_DISTANCE, 1.0f );
				// Rotates the screen-space delta by the rig's yaw so the drag maps onto world x/z.
				velocity = Quaternion.Euler( new Vector3(0,transform.localEulerAngles.y,0) ) * velocity;
				m_Speed = velocity.normalized*MAX_SPEED*distance_per;

				m_MaxFrame = Mathf.Max( (int)((float)MAX_SPEED*distance_per), MIN_INERTIA_FRAME );
				m_Frame = 0;

				m_Phase = PHASE.MOVE_INERTIALLY;
			}
			else if( m_FingerCount == 1 )
			{
				Vector3 diff = new Vector3( Garrimex.Touch.DeltaX(0), 0, Garrimex.Touch.DeltaY(0) );
				diff = Quaternion.Euler( new Vector3(0,transform.localEulerAngles.y,0) ) * diff;
				// MovePosition subtracts the delta, so the map follows the finger.
				MovePosition( new Vector2(diff.x, diff.z) , GetMoveSensitivity() );
			}
			else
			{
				// Any other count, such as a second finger, drops to NONE; on the next frame NONE
				// can enter ZOOM.
				m_Phase = PHASE.NONE;
			}
			break;

		case PHASE.MOVE_INERTIALLY:			//--- 慣性中 ---
			// Any touch cancels the glide.
			if( m_FingerCount > 0 )
			{
				m_Phase = PHASE.NONE;
			}
			else
			{
				// The curve is sampled at the progress m_Frame / m_MaxFrame.
				Vector2 spd = m_Speed * m_InertiaCurve.Evaluate( (float)m_Frame/(float)m_MaxFrame );
				++m_Frame;

				// The glide stops once both speed components fall to 0.001 or below.
				bool spd_x = (Mathf.Abs(spd.x)>MIDDLE_VALUE ) ? true : false;
				bool spd_y = (Mathf.Abs(spd.y)>MIDDLE_VALUE ) ? true : false;
				if( spd_x==false && spd_y==false )
				{
					m_Phase = PHASE.NONE;
				}
				else
				{
					Vector3 prev_pos = position;

					MovePosition(spd, GetMoveSensitivity());

					// The glide also stops when clamping left the camera in place at a map edge,
					// or once the frame limit is passed.
					bool pos_x = ( Mathf.Abs(position.x-prev_pos.x) > MIDDLE_VALUE ) ? true : false;
					bool pos_y = ( Mathf.Abs(position.z-prev_pos.z) > MIDDLE_VALUE ) ? true : false;
					if( m_Frame>m_MaxFrame||(pos_x==false && pos_y==false) )
					{
						m_Phase = PHASE.NONE;
					}
				}
			}
			break;

		case PHASE.FOCUS:
			// The glide is time-based, advancing by deltaTime and eased through the focus curve.
			// After arrival the camera follows the target, and a touch ends the focus unless
			// focusLock is set.
			if( m_FocusCount < m_FocusTime )
			{
				m_FocusCount += Time.deltaTime;
				float eval = m_FocusCurve.Evaluate( m_FocusCount / m_FocusTime);
				position = Vector3.Lerp( m_FocusStartPos, m_FocusTarget.transform.localPosition, eval );
			}
			else
			{
				position = m_FocusTarget.transform.localPosition;
				if( m_FingerCount != 0 && focusLock == false  )
				{
					FocusEnd();
				}
			}

			break;

		case PHASE.ZOOM:						//--- ピンチ中 ---
			if( m_FingerCount < 2 )
			{
				m_Phase = PHASE.NONE;
			}
			else
			{
				Vector2 pos1 = new Vector2( Garrimex.Touch.X(0), Garrimex.Touch.Y(0) );
				Vector2 pos2 = new Vector2( Garrimex.Touch.X(1), Garrimex.Touch.Y(1) );
				
				float pinchDistance = Vector2.Distance(pos1, pos2);
				// Spreading the fingers gives a negative power. A change from 200 to 220 gives
				// -20, and with minZoom -30 the zoom rises by 20 × 30/1080 ≈ 0.56 toward maxZoom.
				float zoomPower   = -( pinchDistance - m_BeforeDistance );
				m_BeforeDistance = pinchDistance;
				
				Zoom( zoomPower, GetZoomSensitivity() );
			}

			break;
		}

	}

	//==============================================================================
	// private 関数
	//==============================================================================
	//-----< マップ移動 >-----
	private void MovePosition( Vector2 _spd, float _sensitivity )
	{
		Vector3 pos = position;
		pos.x -= _spd.x*_sensitivity;
		pos.z -= _spd.y*_sensitivity;
		position = pos;
	}
	
	//-----< ズーム >-----
	private void Zoom(float _zoom, float _sensitivity )
	{
		zoom -= _zoom * _sensitivity;
	}

	//-----< 移動スピードを求める計算 >-----
	private float GetMoveSensitivity()
	{
		float adj = 6.15f;
		// The factor is |zoom / maxZoom × 6.15| / 1920, so zooming out speeds up panning: at zoom
		// -30 with maxZoom -3 it is about 0.032, and at -3 about 0.0032.
		return (1.0f/(1920.0f / System.Math.Abs(zoom / maxZoom * adj)));
	}
	//-----< ズームスピードを求める計算 >-----
	private float GetZoomSensitivity()
	{
		// A constant factor, |minZoom| / 1080.
		return (1.0f/(1080.0f / System.Math.Abs(minZoom)));
	}

	//-----< setViewportRect >-----
	private void SetRect()
	{
		// Fits a 16:9 viewport inside the screen. A 2400×1080 screen (ratio 2.22) gets width 0.8
		// at x 0.1; a 4:3 screen gets height 0.75 at y 0.125.
		float baseRatio  = 16.0f/9.0f;									// 16:9基準の解像度
		float currRatio = (float)Screen.width / (float)Screen.height;	// 現在の解像度
		float posX = 0.0f;		// xをずらす座標
		float posY = 0.0f;		// yをずらす座標
		float width = 1.0f;		// 横幅
		float height = 1.0f;	// 縦幅

		if( baseRatio < currRatio )
		{
			width = (baseRatio / currRatio);
			posX = ( 1.0f - width ) / 2.0f;
		}
		else
		{
			height = (currRatio / baseRatio);
			posY = ( 1.0f - height ) / 2.0f;
		}
		
		getCamera.rect = new Rect( posX, posY, width, height );
	}

	//==============================================================================
	//==============================================================================
	public float maxZoom = -3f;
	public float minZoom = -30f;
	/// <summary>
	/// Threshold below which speeds and moves count as stopped.
	/// </summary>
	private const float MIDDLE_VALUE = 0.001f;					//!< 中央値

	//-----< adjust Position >-----
	public Vector3 position
	{
		set
		{
			Vector3 new_pos = value;
			// Clamps x and z to the range 0..mapSize; when mapSize is zero, both stay at 0.
			new_pos.x = Mathf.Max( new_pos.x, 0 );
			new_pos.z = Mathf.Max( new_pos.z, 0 );
			new_pos.x = Mathf.Min( new_pos.x, mapSize.x );
			new_pos.z = Mathf.Min( new_pos.z, mapSize.z );
			transform.localPosition = new_pos;
		}
		get{ return transform.localPosition; }
	}

	//-----< adjust Zoom >-----
	public float zoom
	{
		set
		{
			float new_z = value;
			new_z = Mathf.Max( new_z, minZoom );
			new_z = Mathf.Min( new_z, maxZoom );
			// Also resets the camera's local x and y to 0.
			getCamera.transform.localPosition = new Vector3( 0,0,new_z );
		}
		get{ return getCamera.transform.localPosition.z; }
	}

	////////////////////////// スペースマップカメラの注目対象とする /////////////////////
	//-----< フォーカス開始 >-----
	float m_FocusTime = 0.5f;
	public void FocusStart( GameObject obj, float time = 0.5f )
	{
		m_FocusTarget = obj;
		m_FocusTime	  = time;
		// Resets the timer and records the start point; the glide begins on the next Run.
		m_FocusCount = 0;
		m_FocusStartPos = position;
		m_Phase = PHASE.FOCUS;
	}

	//-----< ユニットにフォーカス開始 >-----
	public void FocusStart( GirlsUnit _unit )
	{
		FocusStart( SpaceMap.GetUnit( _unit ).mGameObject, 0.5f );
	}

	//-----< フォーカス終了 >-----
	public void FocusEnd()
	{
		// Does nothing outside FOCUS, so calling it at any time is harmless.
		if( m_Phase == PHASE.FOCUS )
		{
			m_Phase = PHASE.NONE;
			m_FocusTarget = null;
		}
	}

	private enum PHASE
	{
		NONE,			//!< 何も無し
		MOVE,			//!< マップ移動中
		MOVE_INERTIALLY,//!< 慣性中
		PRE_FUCUS,		//!< ロボットにフォーカス前
		FOCUS,			//!< ロボットにフォーカス
		ZOOM,			//!< ピンチ中
	}
}
