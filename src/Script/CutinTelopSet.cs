/*
 * Script command that shows a speaker telop and types out its text. Start reads the type, name,
 * text and voice, replaces a known girl id with her display name, and creates a new telop unless
 * one is still playing. Update does nothing until the telop reports LOOP. It then plays the voice,
 * reveals the text in steps, and finishes on a tap or when the voice ends. A script skip also ends
 * the command, but only once the telop has reached LOOP.
 */
using UnityEngine;
using System.Collections.Generic;
using static ScriptResources;

namespace Script
{
    /// <summary>
    /// カットインテロップ設定
    /// </summary>
    public class CutInTelopSet : ScriptCommand
    {
        //タイプ指定
        int type_;

        //名前
        string name_;

        //テキスト
        string text_;

        //ぼいす
        string voice_;

        //再生したか
        bool voice_flag_;

        /// <summary>
        /// The command steps through these states: SET starts the voice, MAIN reveals the text, and
        /// END waits to finish.
        /// </summary>
        enum STATUS
        {
            SET,
            MAIN,
            END,
        }
        //状態
        STATUS status_;

        //TAP説の文字数
        int count_;

        //テキスト送る間隔(秒単位)
        const float time_ = 0.01f;
        /// <summary>
        /// A countdown in seconds that starts at 0, so the first MAIN step reveals a character at
        /// once.
        /// </summary>
        float interval_;


        EventCutinTelop telop;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // The arguments are read in this order: type, name, text, voice. type_ indexes the
            // three-entry animation array below, so it is expected to be 0, 1 or 2.
            type_ = scr.GetInt();
            name_ = scr.GetString();
            text_ = scr.GetString();
            voice_ = scr.GetString();

            //リソース選定
            string[] ae = { "Ae/CutInTelop_Girls", "Ae/CutInTelop_Enemy", "Ae/CutInTelop_Unknown" };

            //国際に登録してあれば変換
            foreach (KeyValuePair<string, DataGirl> data in OriginData.Girls.List)
            {
                // If the name matches a girl id it becomes her display name. Otherwise it is shown
                // as written.
                if (data.Key == name_)
                {
                    name_ = OriginData.Girls[name_].Name;
                    break;
                }
            }

            // 表示中ならもう実行しない
            if (scr.Res.CutinTelop == null || scr.Res.CutinTelop.PlayFlag == false)
            {
                //新規生成
                EventCutinTelop data = new EventCutinTelop(ae[type_], name_);
                // A telop that is still playing is reused, so its animation type and name stay as
                // they were, while count, interval and state below are reset.
                scr.Res.CutinTelop = data;
            }
            //リセット
            count_ = 0;

            //時間
            interval_ = 0f;

            voice_flag_ = false;

            //状態
            status_ = STATUS.SET;
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // ロードが済んだら続きの動作をする
            if (scr.Res.CutinTelop.Status == EventCutinTelop.STATUS.LOOP)
            {
                // Until the telop reaches LOOP, Update returns false every time and the state
                // machine does not advance.
                switch (status_)
                {
                    //設定
                    case STATUS.SET:
                        //ぼいすが格納されていたら再生
                        if (voice_ != string.Empty)
                        {
                            // voice_flag_ records that a voice was started, so END can also finish
                            // when the voice stops. Without a voice, only a tap ends the command.
                            voice_flag_ = true;
                            VoicePlayer.Play("Voice/" + voice_, 0);
                        }

                        // 送り受付用初期化
                        ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;

                        //状態
                        status_ = STATUS.MAIN;
                        break;
                    //送り中
                    case STATUS.MAIN:
                        //時間計測
                        interval_ -= Time.deltaTime;
                        // When the countdown reaches 0 it is reset to 0.01 seconds, and at most
                        // one reveal step happens per Update.
                        if (interval_ <= 0f)
                        {
                            interval_ = time_;

                            //リッチテキストを考慮した文字数を計測（5文字解釈増やす）
                            if (text_.Length <= count_)
                            {
                                // This catches a count already past the end of the text: the full
                                // text is shown and the state moves to END.
                                scr.Res.CutinTelop.Text = text_;
                                status_ = STATUS.END;
                                break;
                            }
                            // count_ is the index of the next character to reveal.
                            char num = text_[count_];

                            //リッチテキストの存在を調べる
                            if (num == '#')
                            {
                                //表示位置がタブレットの場合に文字数を足す為にテキスト解釈を続ける
                                char new_line_num = (count_ + 1 < text_.Length) ? text_[count_ + 1] : '\0';

                                //改行タグ検出
                                if (new_line_num == 'r')
                                {
                                    //文字カウントを追加
                                    count_++;
                                }
                                //6文字考慮対象文字
                                else
                                {
                                    //表示すべき文字数分足す
                                    count_ += 6;
                                }

                                if (text_.Length <= count_)
                                {
                                    // This keeps count_ a valid index so the Substring call below
                                    // stays within the text.
                                    count_ = text_.Length - 1;
                                }
                            }

                            // The shown text is a prefix ending at count_. For example, with
                            // "ab#rcd" at count_ 2, the '#' followed by 'r' makes count_ 3 and
                            // shows "ab#r". At count_ 0, a '#' followed by anything else makes
                            // count_ 6 and shows the '#' plus the next six characters.
                            scr.Res.CutinTelop.Text = text_.Substring(0, count_ + 1);

                            //文字数を進める
                            count_++;

                            //文字表示完了
                            if (text_.Length <= count_)
                            {
                                // Once count_ passes the last index, the whole text has been shown
                                // and the state moves to END.
                                status_ = STATUS.END;
                            }
                        }

                        //タップ説
                        if (ScriptTouch.touch.Ok)
                        {
                            // A tap resets the touch type and shows the full text at once. The
                            // next Update then handles END.
                            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;
                            scr.Res.CutinTelop.Text = text_;

                            // Moving to END here skips the rest of the reveal.
                            status_ = STATUS.END;
                        }

                        break;

                    //終了
                    case STATUS.END:
                        // END finishes on a tap, or once a voice that was played is no longer
                        // active on channel 0.
                        if (ScriptTouch.touch.Ok || (voice_flag_ && !VoicePlayer.Active(0)))//ボイスが再生されていたら、それが再生終了するのを待つ。
                        {
                            return true;
                        }
                        break;
                }

                //スキップ検査
                if (scr.Res.ScrSkip != null && scr.Res.ScrSkip.Check)
                {
                    // The skip check runs only after LOOP has been reached, and it can end the
                    // command in any state.
                    return true;
                }
            }
            // Returning false keeps the command running for another Update.
            return false;
        }
    }
}
