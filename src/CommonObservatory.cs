/*
 * Runs one observatory dock slot as a four-state machine (LOCK, FREE, USE, END) that drives an
 * AePlayer animation. Init binds the slot index, player and atlas and replays the current state's
 * entry step. After that the owner calls Disp each frame to draw and Main to handle input, and
 * each call is routed through a per-state dictionary. While in USE, Disp counts down to m_EndTime
 * and switches the slot to END by itself. Taps in LOCK, FREE and END go back to the owner through
 * the matching callback, and Disp and Main do nothing until a player is bound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class CommonObservatory
{
    // 観測所
    public DOCK_STATE m_State = DOCK_STATE.LOCK; // 状態
    public string m_GirlID = null; // ガチャ産少女ID
    public int m_GirlDBID = -1; // 倉庫少女(ガチャ結果から作成された少女)

    // サーバから
    public float m_StartTime;
    public DateTime m_NowTime;
    public DateTime m_EndTime;

    public Action<CommonObservatory> LockCB = null;
    public Action<CommonObservatory> FreeCB = null;
    public Action<CommonObservatory> UseCB = null;
    public Action<CommonObservatory> EndCB = null;

    protected AePlayer m_Ae { get; private set; }
    protected Atlas m_Atlas { get; private set; }
    public int m_Index { get; private set; }

    protected virtual void OnDestroy() { }

    // Dispで描画更新
    // Mainでタッチイベントとかステータス更新

    private Dictionary<DOCK_STATE, Action> DispFunc;
    private Dictionary<DOCK_STATE, Action> MainFunc;

    public CommonObservatory()
    {
        this.DispFunc = new Dictionary<DOCK_STATE, Action>
        {
            { DOCK_STATE.LOCK, this.Disp_Lock },
            { DOCK_STATE.FREE, this.Disp_Free },
            { DOCK_STATE.USE, this.Disp_Use },
            { DOCK_STATE.END, this.Disp_End },
        };
        this.MainFunc = new Dictionary<DOCK_STATE, Action>
        {
            { DOCK_STATE.LOCK, this.Main_Lock },
            { DOCK_STATE.FREE, this.Main_Free },
            { DOCK_STATE.USE, this.Main_Use },
            { DOCK_STATE.END, this.Main_End },
        };
    }

    protected virtual void Disp_Lock() { }
    protected virtual void Disp_Free() { }
    private void Disp_Use()
    {
        // Remaining time is the end time minus the estimated server time. For example, with
        // m_NowTime 12:00:00, m_EndTime 13:30:00 and 600 seconds elapsed, span is 1:20:00, so the
        // digits shown are 01:20:00.
        TimeSpan span = this.m_EndTime - this.m_NowTime.AddSeconds(Time.realtimeSinceStartup - this.m_StartTime);
        if (span.Ticks > 0)
        {
            // Adding the span to a zero DateTime turns it into a time of day, so each part is one
            // or two digits. The ones digit is part % 10 and the tens digit is part / 10 % 10, and
            // each picks an atlas sprite such as "TimeNum07".
            int hour = new DateTime(0).Add(span).Hour;
            this.m_Ae["Hour_1"].Texture = this.m_Atlas["TimeNum0" + hour % 10];
            this.m_Ae["Hour_10"].Texture = this.m_Atlas["TimeNum0" + hour / 10 % 10];

            int min = new DateTime(0).Add(span).Minute;
            this.m_Ae["Minute_1"].Texture = this.m_Atlas["TimeNum0" + min % 10];
            this.m_Ae["Minute_10"].Texture = this.m_Atlas["TimeNum0" + min / 10 % 10];

            int sec = new DateTime(0).Add(span).Second;
            this.m_Ae["Second_1"].Texture = this.m_Atlas["TimeNum0" + sec % 10];
            this.m_Ae["Second_10"].Texture = this.m_Atlas["TimeNum0" + sec / 10 % 10];
        }
        else
        {
            // When the span reaches zero, End switches the state and sets all six digits to zero,
            // so Disp_Use is not reached again.
            this.End();
        }
    }
    private void Disp_End() { }

    private void Main_Lock()
    {
        if (this.m_Ae["TapArea"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";
            // The slot passes itself so the owner can tell which index was tapped. The touch sound
            // is set before the callback runs.
            this.LockCB(this);
        }
    }
    private void Main_Free()
    {
        if (this.m_Ae["TapArea"].Tap)
        {
            TouchEffect.Se = "Se/sysse0002";
            this.FreeCB(this);
        }
    }
    private void Main_Use() { }
    private void Main_End()
    {
        if (this.m_Ae["TapArea"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";
            this.EndCB(this);
        }
    }

    // 削除
    public void Delete()
    {

    }
    // AePlayer生成直後のなんか準備をする
    public void Init(int _index, AePlayer _ae, Atlas _atlas)
    {
        this.m_Index = _index;
        this.m_Ae = _ae;
        this.m_Atlas = _atlas;

        // Entering the current state again applies its layer visibility to the newly bound player.
        // Use and End change layers, while Lock and Free only store the state.
        switch (this.m_State)
        {
            case DOCK_STATE.LOCK: this.Lock(); break;
            case DOCK_STATE.FREE: this.Free(); break;
            case DOCK_STATE.USE: this.Use(); break;
            case DOCK_STATE.END: this.End(); break;
        }
    }
    // AePlayerを再生成したとき用の何か
    public void Set(AePlayer _ae, Atlas _atlas)
    {
        this.m_Ae = _ae;
        this.m_Atlas = _atlas;
    }
    // 描画
    public void Disp()
    {
        if (m_Ae == null) return;
        DispFunc[this.m_State]();
    }
    // 動的更新
    public void Main()
    {
        if (m_Ae == null) return;
        MainFunc[this.m_State]();
    }

    // 状態更新用
    public void Lock()
    {
        this.m_State = DOCK_STATE.LOCK;
    }
    public void Free()
    {
        this.m_State = DOCK_STATE.FREE;
    }
    public void Use()
    {
        this.m_State = DOCK_STATE.USE;
        // USE shows the observation label and hides both end layers, and End does the reverse.
        this.m_Ae["ObservationFont"].Visible = true;
        this.m_Ae["ObservationEnd"].Visible = false;
        this.m_Ae["ObservationEndEF"].Visible = false;
    }
    public void End()
    {
        this.m_State = DOCK_STATE.END;
        this.m_Ae["ObservationFont"].Visible = false;
        this.m_Ae["ObservationEnd"].Visible = true;
        this.m_Ae["ObservationEndEF"].Visible = true;

        this.m_Ae["Hour_1"].Texture = this.m_Atlas["TimeNum00"];
        this.m_Ae["Hour_10"].Texture = this.m_Atlas["TimeNum00"];

        this.m_Ae["Minute_1"].Texture = this.m_Atlas["TimeNum00"];
        this.m_Ae["Minute_10"].Texture = this.m_Atlas["TimeNum00"];

        this.m_Ae["Second_1"].Texture = this.m_Atlas["TimeNum00"];
        this.m_Ae["Second_10"].Texture = this.m_Atlas["TimeNum00"];
    }
}
