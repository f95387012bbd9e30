/*
 * Debug scene that repeatedly calls the user-create Web API at a set interval up to a set count
 * and shows timing through IMGUI. UpdateMain runs a state machine: START waits for the fade and
 * IDLE waits for the start flag. SENDING counts down and queues one request, and SERVER waits for
 * that request's callback, which returns the machine to SENDING or IDLE. FINISH is reached once
 * the order count hits the maximum. OnGUI edits the settings and flags that UpdateMain reads.
 */
using UnityEngine;

public class UserCreateBot : Garrimex.BaseScene
{
	//-----------------------------------------------------------------
	// オーバーライド
	//-----------------------------------------------------------------

	void Start()
	{
		m_State = STATE.START;
        Garrimex.Fade.In( 0.0f );
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		switch( m_State )
		{
		case STATE.START:
            if( !Garrimex.Fade.Check() ) m_State = STATE.IDLE;
			break;

		case STATE.IDLE:
			if( m_Start ) m_State = STATE.SENDING;
			break;

		case STATE.SENDING:
			{
				if( m_Start == false )
				{
					m_State = STATE.IDLE;
					break;
				}
				// Only one request is out at a time, so with a maximum of 100 this passes once the
				// hundredth reply has moved the state back to SENDING.
				if( m_OrderMax <= m_OrderCount )
				{
					m_State = STATE.FINISH;
					break;
				}
				// m_Interval starts at 0, so the first request goes out on the first SENDING
				// frame.
				m_Interval -= Time.deltaTime;
				if( m_Interval <= 0.0f )
				{
					// The start time is taken at queue time, so the measured wait includes any
					// time spent in the BaseAPI queue.
					m_StartTime = Time.realtimeSinceStartup;
					m_State = STATE.SERVER;
					BaseAPI.AddQueue( () =>
					{
						// Each request uses a name built from the order count, such as Bot0 and
						// Bot1.
						WebAPI.User.create( SystemInfo.deviceUniqueIdentifier , "Bot" + m_OrderCount
							, SystemInfo.deviceModel , "Windows" , string.Empty , "SIRIUS"
						, () =>
						{
							m_LastWaitTime = Time.realtimeSinceStartup - m_StartTime;
							m_TotalTime += m_LastWaitTime;
							// Stopping while a request is out leaves the scene in SERVER until
							// this reply arrives, and the reply then moves it to IDLE.
							if( m_Start )
							{
								m_State = STATE.SENDING;
							}
							else
							{
								m_State = STATE.IDLE;
							}
							m_CompleteCount++;
						}, null );
					});
					m_OrderCount++;
					m_Interval = m_IntervalConst;
				}
			}
			break;

		case STATE.FINISH:
			break;
		}
	}

	void OnGUI()
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label("最大送信回数");
		m_OrderMaxStr = GUILayout.TextField( m_OrderMaxStr , GUILayout.Width(100) );
		GUILayout.Label("現在値 = " + m_OrderMax + "回");
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("間隔(秒)");
		m_IntervalConstStr = GUILayout.TextField( m_IntervalConstStr );
		GUILayout.Label("現在値 = " + m_IntervalConst + "秒");
		GUILayout.EndHorizontal();

		if( GUILayout.Button("設定反映") )
		{
			try
			{
				m_OrderMax = int.Parse( m_OrderMaxStr );
				m_IntervalConst = float.Parse( m_IntervalConstStr );
				// Raising the maximum above the current count returns a finished run to IDLE with
				// sending stopped, so it resumes only after the start button is pressed.
				if( m_OrderCount < m_OrderMax )
				{
					m_State = STATE.IDLE;
					m_Start = false;
				}
			}
			catch
			{
				// A parse failure restores both text fields from the last applied values.
				m_OrderMaxStr = m_OrderMax.ToString();
				m_IntervalConstStr = m_IntervalConst.ToString();
			}
		}

		if( GUILayout.Button( (m_Start) ?( "停止" ) : ( "開始" ) ) )
		{
			m_Start = !m_Start;
		}

		if( GUILayout.Button("リセット") )
		{
			m_State = STATE.IDLE;
			m_Start = false;
			m_OrderCount = 0;
			m_CompleteCount = 0;
			m_TotalTime = 0.0f;
			m_LastWaitTime = 0.0f;
		}

        var str = string.Empty;
        if( m_State == STATE.IDLE ) {
            str = "停止中";
        } else if( m_State == STATE.SENDING || m_State == STATE.SERVER ) {
            str = "送信中";
        } else if( m_State == STATE.FINISH ) {
            str = "送信完了";
        }
		GUILayout.Label("現在の送信状況：" + str);
		GUILayout.Label("現在のオーダー数 = " + m_OrderCount);
		GUILayout.Label("現在のコンプリート数 = " + m_CompleteCount);
		GUILayout.Label("次回送信まであと" + m_Interval + "秒");
		// Avoids dividing by zero before any reply has arrived.
		GUILayout.Label("平均通信待機時間" + ( ( 0 < m_CompleteCount ) ?( m_TotalTime / m_CompleteCount ) :( 0 ) ) + "秒");
		GUILayout.Label("最終通信待機時間" + m_LastWaitTime + "秒");
	}

	//-----------------------------------------------------------------
	//
	// 実装
	//
	//-----------------------------------------------------------------
	enum STATE
	{
		NONE,
		START,
		IDLE,
		SENDING,
		SERVER,
		FINISH,
	}

    STATE		m_State;
	bool		m_Start;
	int			m_OrderCount;
	int			m_CompleteCount;
	float		m_IntervalConst;
	float		m_Interval;
	float		m_TotalTime;
	float		m_StartTime;
	float		m_LastWaitTime;
	int			m_OrderMax = 100;
	string		m_OrderMaxStr = "100";
	string		m_IntervalConstStr = "0";
}
