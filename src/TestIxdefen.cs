/*
 * Load test that sends user-create requests again and again through the API queue, with settings
 * and controls drawn in OnGUI. START waits for the fade, and IDLE waits for the start toggle.
 * SENDING counts the interval down and queues one request, then moves to SERVER until the callback
 * returns it to SENDING or IDLE. FINISH is reached once the order count reaches the maximum. OnGUI
 * shows the order and completion counts and the average wait per request.
 */
using UnityEngine;

public class TestIxdefen : Garrimex.BaseScene
{
	/// <summary>
	/// 送信回数の最大数
	/// </summary>
	private int m_OrderMax = 100;
	private string	m_OrderMaxStr = "100";

	/// <summary>
	/// 送信命令回数
	/// </summary>
	private int m_OrderCount = 0;

	/// <summary>
	/// 送信完了回数
	/// </summary>
	private int m_CompleteCount = 0;

	/// <summary>
	/// 送信間隔の定数
	/// </summary>
	private float m_IntervalConst = 0;
	private string m_IntervalConstStr = "0";


	/// <summary>
	/// Countdown in seconds. It starts at 0, so the first request goes out on the first SENDING
	/// frame.
	/// </summary>
	private float m_Interval = 0;

	enum STATE {
		NONE = 0,
		START = 1,
		IDLE,
		SENDING,
		SERVER,
		FINISH,
	}

	private STATE m_State;

	private bool m_Start = false;

	private float m_TotalTime = 0;
	private float m_StartTime = 0;

	// Use this for initialization
	void Start () {
		m_State = STATE.START;
		Garrimex.Fade.In( 0 );
	}

	public override void OnDestroy() {
		base.OnDestroy();
	}

	// Update is called once per frame
	public override void UpdateMain () {
		switch(m_State)
		{
		case STATE.START:
			if( !Garrimex.Fade.Check() )
			{
				m_State = STATE.IDLE;
			}
			break;
		case STATE.IDLE:
			if(m_Start)
			{
				m_State = STATE.SENDING;
			}
			break;
		case STATE.SENDING:

			if(!m_Start)
			{
				m_State = STATE.IDLE;
			}
			else if(m_OrderMax <= m_OrderCount)
			{
				m_State = STATE.FINISH;
			}
			else
			{
				// Example: with an interval of 0.5 and frames of about 0.016 s, a request is
				// queued about every 31 frames.
				m_Interval -= Time.deltaTime;
				if(m_Interval <= 0)
				{
					m_StartTime = Time.realtimeSinceStartup;
					m_State = STATE.SERVER;
					// The order count rises when a request is queued, and the completion count
					// rises only in the callback. The two differ while a request is pending.
					BaseAPI.AddQueue(() => {
						WebAPI.User.create(SystemInfo.deviceUniqueIdentifier, "Bot" + m_OrderCount, SystemInfo.deviceModel, "Windows", string.Empty, "SIRIUS", () =>
						{
							// Adds this request's wait, from queue time to callback, to the total
							// that OnGUI averages.
							m_TotalTime += Time.realtimeSinceStartup - m_StartTime;
							if(m_Start)
							{
								m_State = STATE.SENDING;
							}
							else
							{
								m_State = STATE.IDLE;
							}
							m_CompleteCount++;
						});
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

	private void OnGUI()
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label("最大送信回数");
		m_OrderMaxStr = GUILayout.TextField(m_OrderMaxStr, GUILayout.Width(100f));
		GUILayout.Label("現在値 = " + m_OrderMax + "回");
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("間隔(秒)");
		m_IntervalConstStr = GUILayout.TextField(m_IntervalConstStr);
		GUILayout.Label("現在値 = " + m_IntervalConst + "秒");
		GUILayout.EndHorizontal();

		if(GUILayout.Button("設定反映"))
		{
			try
			{
				m_OrderMax = int.Parse(m_OrderMaxStr);
				m_IntervalConst = float.Parse(m_IntervalConstStr);
				// Applying settings stops sending if orders remain, which also moves the state
				// from FINISH back to IDLE.
				if(m_OrderMax > m_OrderCount)
				{
					m_State = STATE.IDLE;
					m_Start = false;
				}
			}
			catch
			{
				// If parsing throws, the text fields go back to the current values.
				m_OrderMaxStr = m_OrderMax.ToString();
				m_IntervalConstStr = m_IntervalConst.ToString();
			}
		}

		if(GUILayout.Button(m_Start ? "停止" : "開始"))
		{
			m_Start = !m_Start;
		}

		if(GUILayout.Button("リセット"))
		{
			m_State = STATE.IDLE;
			m_Start = false;
			m_OrderCount = 0;
			m_CompleteCount = 0;
			m_TotalTime = 0;
		}

		string state = string.Empty;
		if(m_State == STATE.IDLE)
		{
			state = "停止中";
		}
		else if(m_State == STATE.SENDING || m_State == STATE.SERVER)
		{
			state = "送信中";
		}
		else if(m_State == STATE.FINISH)
		{
			state = "送信完了";
		}
		GUILayout.Label("現在の送信状況：" + state);
		GUILayout.Label("現在のオーダー数 = " + m_OrderCount);
		GUILayout.Label("現在のコンプリート数 = " + m_CompleteCount);
		GUILayout.Label("次回送信まであと" + m_Interval + "秒");
		// Guarded against dividing by zero. Example: a total of 3.0 s over 6 completions shows
		// 0.5.
		GUILayout.Label("平均通信待機時間" + (m_CompleteCount != 0 ? m_TotalTime / m_CompleteCount : 0) + "秒");
	}
}
