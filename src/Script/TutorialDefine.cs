/*
 * Defines the tutorial and story script commands run by ScriptPlayer. Each command reads its
 * arguments from the player in Start, and Update returns true once the command is finished.
 * Commands that act and return true at once let the script move straight on. Wait commands return
 * false until a loader, API, scene, fade, battle, touch or timer condition holds. The message and
 * talk commands load their atlas and animation into scr.Res on demand, then step through a status
 * enum that survives across frames. Flow commands move the read position with scr.Jump, and
 * Routine and Return share the single scr.ReturnPos slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace Script
{
#region スクリプト用クラス
    /// <summary>
    /// システムメッセージを未表示にする
    /// </summary>
    public class SysMesClear : ScriptCommand
    {
        /// <summary>
        /// Same AeList key that SysMesSet loads, so this command stops what SysMesSet showed.
        /// </summary>
        private const string ae_ = "Ae/TutorialMessage";

        public SysMesClear() : base() { }

        /// <summary>
        /// The animation and layer are stopped only when the animation was loaded; without a prior
        /// SysMesSet nothing is done and no missing key is indexed.
        /// </summary>
        public override void Start(ScriptPlayer scr)
        {
            if (scr.Res.AeList.ContainsKey(ae_) == true)
            {
                scr.Res.AeList[ae_].Stop();
                scr.LayerStop("SysMes");
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Switches touch input back to NONE after SysMesSet set it to TAP, then finishes in
            // one update.
            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.NONE;
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// システムメッセージを表示する
    /// </summary>
    public class SysMesSet : ScriptCommand
    {
        /// <summary>
        /// LOAD waits for loading and attaches the layer. PLAY restarts the layer and writes the
        /// text. WAIT delays tap input. END waits for a tap.
        /// </summary>
        private enum Status { LOAD, PLAY, WAIT, END }
        private Status status_;

        /// <summary>
        /// Seconds between showing the message and enabling tap input.
        /// </summary>
        private const float time_ = 0.5f;

        private string text_;

        private float interval_;

        private readonly string ae_name    = "Ae/TutorialMessage";
        private readonly string atlas_name = "Atlas/MessageWindow";

        public SysMesSet() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // PLAY is the default. If either resource is missing below, the status switches to
            // LOAD so the layer is attached only after loading.
            this.status_ = Status.PLAY;

            this.text_ = scr.GetString();

            // The atlas is queued first; the animation is then loaded with the atlas name as its
            // second argument.
            if (scr.Res.AtlasList.ContainsKey(this.atlas_name) == false)
            {
                this.status_ = Status.LOAD;

                ScriptResources.Atlas atlas = new ScriptResources.Atlas();
                atlas.Load(this.atlas_name);
                scr.Res.AtlasList.Add(this.atlas_name, atlas);
            }

            if (scr.Res.AeList.ContainsKey(this.ae_name) == false)
            {
                this.status_ = Status.LOAD;

                ScriptResources.AePlayer ae = new ScriptResources.AePlayer();
                ae.Load(this.ae_name, this.atlas_name);
                scr.Res.AeList.Add(this.ae_name, ae);
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            // If the animation is no longer in AeList, the command finishes at once instead of
            // indexing a missing key. Only the animation is checked here, not the atlas.
            if (scr.Res.AeList.ContainsKey(this.ae_name) == true)
            {
                switch (this.status_)
                {
                    case Status.LOAD:
                        // Layer "SysMes" is attached only once BaseLoader has no pending loads;
                        // until then the command stays in LOAD.
                        if (BaseLoader.IsBusy == false)
                        {
                            // When both resources were already registered, Start left the status
                            // at PLAY, so this attachment is skipped.
                            scr.LayerSetAe("SysMes", ScriptLayer.Pri.TALK, this.ae_name, 0);
                            this.status_ = Status.PLAY;
                        }
                        break;

                    case Status.PLAY:
                        // The SysMes layer is stopped and started again for the new message, then
                        // the text goes into the TutorialText element.
                        scr.LayerStop("SysMes");
                        scr.LayerStart("SysMes", string.Empty);

                        scr.Res.AeList[this.ae_name].Ae["TutorialText"].String = this.text_;

                        this.status_ = Status.WAIT;
                        // Example: at 60 frames per second, the 0.5 s delay lasts about 30 updates
                        // before taps are enabled.
                        this.interval_ = time_;
                        break;

                    case Status.WAIT:
                        this.interval_ -= Time.deltaTime;
                        if (this.interval_ <= 0.0f)
                        {
                            // touch.Ok is read only in END, so a tap made during this delay is not
                            // checked.
                            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;
                            this.status_ = Status.END;
                        }
                        break;

                    case Status.END:
                        // Completion depends on the tap alone; the layer is left running and is
                        // stopped later by SysMesClear.
                        if (ScriptTouch.touch.Ok == true)
                        {
                            return true;
                        }
                        break;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 会話を未表示にする
    /// </summary>
    public class TalkClear : ScriptCommand
    {
        /// <summary>
        /// Key of the talk window animation that TalkSet loads and attaches to the Talk layer.
        /// </summary>
        private const string ae_ = "Ae/MessageWindow";

        public TalkClear() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // As in SysMesClear, the animation and layer are stopped only if the animation was
            // loaded.
            if (scr.Res.AeList.ContainsKey(ae_) == true)
            {
                scr.Res.AeList[ae_].Stop();
                scr.LayerStop("Talk");
            }

            // Every lip-sync entry is stopped; a null LipSync dictionary is skipped.
            if (scr.Res.LipSync != null)
            {
                var lip_sync = scr.Res.LipSync.Values;
                foreach (var ls in lip_sync)
                {
                    ls.Stop();
                }
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Touch mode returns to NONE after TalkSet left it at TAP.
            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.NONE;
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 会話を表示する
    /// </summary>
    public class TalkSet : ScriptCommand
    {
        /// <summary>
        /// LOAD waits for resources. PLAY sets up the name plate, voice and layer. MAIN reveals the
        /// text. END waits for a tap or for the voice to end.
        /// </summary>
        private enum Status { LOAD, PLAY, MAIN, END }
        private Status status_;

        /// <summary>
        /// Seconds between revealed characters in MAIN.
        /// </summary>
        public const float time_ = 0.02f;

        /// <summary>
        /// gid_ selects both the speaker name and the LipSync entry; an empty gid_ hides the name
        /// plate.
        /// </summary>
        private string gid_;
        private string name_;
        private string text_;
        private string voice_;

        private int count_;

        /// <summary>
        /// Set only when a voice was played, which lets END finish once that voice stops, without a
        /// tap.
        /// </summary>
        private bool voice_flag_;

        private float interval_;

        private readonly string ae_name    = "Ae/MessageWindow";
        private readonly string atlas_name = "Atlas/MessageWindow";

        public TalkSet() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // EnableGauge is turned off before the loads below are queued.
            BaseLoader.EnableGauge = false;

            this.status_ = Status.PLAY;
            this.voice_flag_ = false;

            // Three string arguments are read in order: speaker id, text, and voice name (looked
            // up under "Voice/").
            this.gid_ = scr.GetString();
            this.text_ = scr.GetString();
            this.voice_ = scr.GetString();

            if (scr.Res.AtlasList.ContainsKey(this.atlas_name) == false)
            {
                this.status_ = Status.LOAD;

                ScriptResources.Atlas atlas = new ScriptResources.Atlas();
                atlas.Load(this.atlas_name);
                scr.Res.AtlasList.Add(this.atlas_name, atlas);
            }

            if (scr.Res.AeList.ContainsKey(this.ae_name) == false)
            {
                this.status_ = Status.LOAD;

                ScriptResources.AePlayer ae = new ScriptResources.AePlayer();
                ae.Load(this.ae_name, this.atlas_name);
                scr.Res.AeList.Add(this.ae_name, ae);
            }

            // Lip sync left running by an earlier line is stopped before this line starts its own.
            if (scr.Res.LipSync != null)
            {
                var lip_sync = scr.Res.LipSync.Values;
                foreach (var ls in lip_sync)
                {
                    ls.Stop();
                }
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Both resources must still be registered; if either is gone, the command ends at
            // once.
            if ((scr.Res.AeList.ContainsKey(this.ae_name) == true) &&
                (scr.Res.AtlasList.ContainsKey(this.atlas_name) == true))
            {
                switch (this.status_)
                {
                    case Status.LOAD:
                        if (BaseLoader.IsBusy == false)
                        {
                            // Attaches the talk window to the Talk layer once loading is done.
                            // When both resources were already present, Start set PLAY and this
                            // step is skipped.
                            scr.LayerSetAe("Talk", ScriptLayer.Pri.TALK, this.ae_name, 0);
                            this.status_ = Status.PLAY;
                        }
                        break;

                    case Status.PLAY:
                    {
                        bool name_flag = false;
                        // A non-empty gid_ shows the name plate. The id "SUBCAPTAIN" takes its
                        // name from SysTexts instead of the girl list.
                        if (this.gid_ != string.Empty)
                        {
                            name_flag = true;
                            if (this.gid_ != "SUBCAPTAIN")
                            {
                                // The id is looked up in Girls.List before OriginData.Girls is
                                // indexed; an unknown id leaves name_ unchanged.
                                foreach (var val in OriginData.Girls.List)
                                {
                                    if (val.Key == this.gid_)
                                    {
                                        this.name_ = OriginData.Girls[this.gid_].Name;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                this.name_ = OriginData.SysTexts["SUBCAPTAIN"];
                            }
                            scr.Res.AeList[this.ae_name].Ae["Name"].String = this.name_;
                        }
                        // The name and the three plate parts share one flag, so an empty gid_
                        // hides all four.
                        scr.Res.AeList[this.ae_name].Ae["Name"].Visible        = name_flag;
                        scr.Res.AeList[this.ae_name].Ae["NamePlateL"].Visible  = name_flag;
                        scr.Res.AeList[this.ae_name].Ae["NamePlate"].Visible   = name_flag;
                        scr.Res.AeList[this.ae_name].Ae["NamePlateR"].Visible  = name_flag;

                        // Text and next icon are cleared so the reveal in MAIN starts from an
                        // empty window.
                        scr.Res.AeList[this.ae_name].Ae["Text"].String = string.Empty;

                        scr.Res.AeList[this.ae_name].Ae["NextIcon"].Visible = false;

                        // An empty voice name plays nothing, so voice_flag_ stays false and END
                        // waits for a tap alone.
                        if (this.voice_ != string.Empty)
                        {
                            this.voice_flag_ = true;
                            VoicePlayer.Play("Voice/" + this.voice_);
                            // Lip sync plays only when LipSync has an entry under the same gid_ as
                            // the speaker.
                            if ((scr.Res.LipSync != null) &&
                                (scr.Res.LipSync.ContainsKey(this.gid_) == true))
                            {
                                scr.Res.LipSync[this.gid_].Play();
                            }
                        }

                        // interval_ starts at zero, so the first character appears on the first
                        // MAIN update.
                        this.count_ = 0;
                        this.interval_ = 0.0f;

                        // The Talk layer is restarted after its name, plate and text elements have
                        // been set.
                        scr.LayerStop("Talk");
                        scr.LayerStart("Talk", string.Empty);

                        this.status_ = Status.MAIN;
                        // Empty text goes straight to END; MAIN would otherwise index text_[0]
                        // past the end.
                        if (this.text_.Length <= 0) { this.status_ = Status.END; }

                        // Tap input is enabled before the reveal, so a tap during MAIN can show
                        // the whole line at once.
                        ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;
                    }
                    break;

                    case Status.MAIN:
                        // At most one step is taken per update. Example: at 60 frames per second
                        // (deltaTime about 0.0167), the 0.02 s interval runs out every second
                        // frame, giving about 30 characters per second.
                        this.interval_ -= Time.deltaTime;
                        if (this.interval_ <= 0.0f)
                        {
                            this.interval_ = time_;
                            char ch = this.text_[this.count_];
                            // A '#' is revealed together with what follows it. With '#r', two
                            // characters appear in one step; any other '#' appears with the next
                            // six. Example: for "ab#rc", count_ 2 becomes 3 and "ab#r" is shown;
                            // the next step shows "ab#rc".
                            if (ch == '#')
                            {
                                // The following character is read only if it exists. A trailing
                                // '#' sees '\0' and takes the six-character branch.
                                char next = (this.count_ + 1 < this.text_.Length) ? this.text_[this.count_ + 1] : '\0';
                                if (next == 'r') { this.count_ += 1; }
                                else this.count_ += 6;
                                // Clamps count_ to the last index so Substring never runs past the
                                // end; a short tail after '#' shows the full text.
                                if (this.text_.Length <= this.count_)
                                {
                                    this.count_ = this.text_.Length - 1;
                                }
                            }
                            string str = this.text_.Substring(0, this.count_ + 1);
                            scr.Res.AeList[this.ae_name].Ae["Text"].String = str;
                            // count_ now points at the next character. Reaching Length ends the
                            // reveal and shows the next icon.
                            ++this.count_;
                            if (this.text_.Length <= this.count_)
                            {
                                scr.Res.AeList[this.ae_name].Ae["NextIcon"].Visible = true;
                                this.status_ = Status.END;
                            }
                        }

                        // A tap during the reveal shows the full text and the next icon at once,
                        // and TAP input is set again before moving to END.
                        if (ScriptTouch.touch.Ok == true)
                        {
                            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;
                            scr.Res.AeList[this.ae_name].Ae["NextIcon"].Visible = true;
                            scr.Res.AeList[this.ae_name].Ae["Text"].String = this.text_;
                            this.status_ = Status.END;
                        }
                        break;

                    case Status.END:
                        // Ends on a tap. When a voice was played, it also ends as soon as
                        // VoicePlayer.Active(0) reports false.
                        if ((ScriptTouch.touch.Ok == true) ||
                            ((this.voice_flag_ == true) && (VoicePlayer.Active(0) == false)))
                        { 
                            return true;
                        }
                        break;
                }

                // A script skip ends the line from any status, including LOAD, and turns tap input
                // off.
                if ((scr.Res.ScrSkip != null) && (scr.Res.ScrSkip.Check == true))
                {
                    ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.NONE;

                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ログを出力
    /// </summary>
    public class Print : ScriptCommand
    {
        private string str;

        public Print() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // The string is read once here and logged in the same step by Update.
            this.str = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            Debug.Log(this.str);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 作戦計画書のスクロールを有効, 無効にする
    /// </summary>
    public class QuestScrollEnable : ScriptCommand
    {
        public QuestScrollEnable() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // Only 1 enables scrolling; any other value disables it. Nothing happens when no Quest
            // instance exists.
            bool flag = (scr.GetInt() == 1) ? true : false;
            if (Quest.Instance != null)
            {
                Quest.Instance.SetScrollEnableTutorial(flag);
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// BGM再生
    /// </summary>
    public class BgmPlay : ScriptCommand
    {
        private string  name_;
        /// <summary>
        /// The initial 0.5 is always replaced by the float argument in Start.
        /// </summary>
        private float   time_ = 0.5f;

        public BgmPlay() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name_ = scr.GetString();
            this.time_ = scr.GetFloat();
            // Playback is requested in Start, so Update only reports completion.
            BgmPlayer.Play(this.name_, this.time_);
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// BGM停止
    /// </summary>
    public class BgmStop : ScriptCommand
    {
        private float   time_ = 1.0f;

        public BgmStop() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // The float argument is passed to BgmPlayer.Stop; the command does not wait for the
            // stop to finish.
            this.time_ = scr.GetFloat();
            BgmPlayer.Stop(this.time_);
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// SE再生
    /// </summary>
    public class SePlay : ScriptCommand
    {
        private string  name_;

        public SePlay() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name_ = scr.GetString();
            SePlayer.Play(this.name_, 128);
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 停止
    /// </summary>
    public class SeStop : ScriptCommand
    {
        public SeStop() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ボイス再生
    /// </summary>
    public class VoicePlay : ScriptCommand
    {
        private string  name_;

        public VoicePlay() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name_ = scr.GetString();
            // Uses the same "Voice/" prefix as TalkSet; the command does not wait for the voice to
            // end.
            VoicePlayer.Play("Voice/" + this.name_);
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ボイス停止
    /// </summary>
    public class VoiceStop : ScriptCommand
    {
        public VoiceStop() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            VoicePlayer.Stop();
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ストーリーボードの初期化
    /// </summary>
    public class StoryBoardInit : ScriptCommand
    {
        public StoryBoardInit() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // Builds a new storyboard from its text animation and atlas and replaces any
            // storyboard already in scr.Res.
            ScriptResources.Storyboard ast = new ScriptResources.Storyboard("Ae/StoryBoardText", "Atlas/StoryBoard");
            scr.Res.StoryBoard = ast;
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Holds the script until BaseLoader reports no pending loads.
            if (BaseLoader.IsBusy == true) { return false; }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ストーリーボードのメッセージ表示
    /// </summary>
    public class StoryBoardMes : ScriptCommand
    {
        private string text;

        public StoryBoardMes() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.text = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // TextId cycles through the AeList slots, and AeState marks a slot as in use. Text
            // goes into the current slot only when it is free. scr.Res.StoryBoard must have been
            // set by StoryBoardInit, since it is used without a null check.
            if (scr.Res.StoryBoard.AeState[scr.Res.StoryBoard.TextId] == false)
            {
                scr.Res.StoryBoard.AeList[scr.Res.StoryBoard.TextId]["Text"].String = this.text;
                scr.Res.StoryBoard.AeState[scr.Res.StoryBoard.TextId] = true;
                // The slot index wraps around. Example with 3 slots: TextId 2 becomes 3 and wraps
                // to 0.
                scr.Res.StoryBoard.TextId++;
                int length = scr.Res.StoryBoard.AeList.Length;
                if (scr.Res.StoryBoard.TextId >= length) { scr.Res.StoryBoard.TextId = 0; }
                return true;
            }
            else
            {
                // While the current slot is busy, a tap on ButtonSkip of "Ae/StoryBoard01" sets
                // Skip and ends the command, and StoryBoardWait then returns at once.
                if (scr.Res.AeList.ContainsKey("Ae/StoryBoard01"))
                {
                    if (scr.Res.AeList["Ae/StoryBoard01"].Ae["ButtonSkip"].Tap)
                    {
                        scr.Res.StoryBoard.Skip = true;
                        return true;
                    }
                }
            }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ストーリーボードのメッセージが消えるまでまつ
    /// </summary>
    public class StoryBoardWait : ScriptCommand
    {
        public StoryBoardWait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            //スキップ判定
            if ((scr.Res.StoryBoard == null) || (scr.Res.StoryBoard.Skip == true)) { return true; }

            //スキップ判定
            if (scr.Res.AeList.ContainsKey("Ae/StoryBoard01") == true)
            {
                // Same skip button check as StoryBoardMes; a tap sets Skip so later waits also
                // finish immediately.
                if (scr.Res.AeList["Ae/StoryBoard01"].Ae["ButtonSkip"].Tap)
                {
                    scr.Res.StoryBoard.Skip = true;
                    return true;
                }
            }

            //通常
            if (scr.Res.StoryBoard != null)
            {
                // flag stays true only if every slot in AeList is null.
                bool flag = true;

                int length = scr.Res.StoryBoard.AeList.Length;
                for (int i = 0; i < length; i++)
                {
                    if (scr.Res.StoryBoard.AeList[i] != null)
                    {
                        flag = false;
                        // Any non-null slot that is still Active keeps the command waiting.
                        if (scr.Res.StoryBoard.AeList[i].Active)
                        {
                            return false;
                        }
                    }
                }

                // Completes only when all slots are null. A non-null slot that is not Active
                // clears flag, and the command keeps waiting.
                if (flag) { return true; }
            }
            else { return true; }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ストーリーボードのクリア
    /// </summary>
    public class StoryBoardClear : ScriptCommand
    {
        public StoryBoardClear() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (scr.Res.StoryBoard != null)
            {
                // The reference is nulled after Delete, so StoryBoardWait finishes immediately
                // afterwards and StoryBoardMes needs a new StoryBoardInit.
                scr.Res.StoryBoard.Delete();
                scr.Res.StoryBoard = null;
            }

            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// バナー用テクスチャのロード待ち
    /// </summary>
    public class BannerTextureWait : ScriptCommand
    {
        public BannerTextureWait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // A missing BannerTextureManager counts as finished, so the command completes at once.
            if ((BannerTextureManager.Instance != null) && (BannerTextureManager.Instance.Loading == true))
            {
                return false;
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 基本API待ち
    /// </summary>
    public class BaseApiWait : ScriptCommand
    {
        public BaseApiWait() : base() { }
        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Holds the script until BaseAPI reports it is not busy.
            if (BaseAPI.IsBusy == true) { return false; }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// スクリプトエンド
    /// </summary>
    public class End : ScriptCommand
    {
        public End() : base() { }
        public override void Start(ScriptPlayer scr)
        {

        }

        public override bool Update(ScriptPlayer scr)
        {
            // The player is stopped and false is returned, so this command never reports
            // completion itself.
            scr.Stop();
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// フェードイン開始
    /// </summary>
    public class FadeIn : ScriptCommand
    {
        private float time;
        public FadeIn() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.time = scr.GetFloat();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Starts the fade with the time read in Start and finishes at once; FadeWait is the
            // command that waits for it.
            Garrimex.Fade.In(this.time);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// フェードアウト開始
    /// </summary>
    public class FadeOut : ScriptCommand
    {
        private float time;
        public FadeOut() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.time = scr.GetFloat();
        }

        public override bool Update(ScriptPlayer scr)
        {
            Garrimex.Fade.Out(this.time);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// フェード処理完了待ち
    /// </summary>
    public class FadeWait : ScriptCommand
    {
        public FadeWait() : base() { }
        public override void Start(ScriptPlayer scr)
        {

        }

        public override bool Update(ScriptPlayer scr)
        {
            // Finishes once Fade.Check() returns false.
            if (Garrimex.Fade.Check() == false) { return true; }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 指定位置にジャンプ
    /// </summary>
    public class Jump : ScriptCommand
    {
        /// <summary>
        /// Holds -1 until Start reads the target position.
        /// </summary>
        private int jump_pos = -1;

        public Jump() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.jump_pos = scr.GetInt();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // The read position is moved before returning true, so the player continues at
            // jump_pos.
            scr.Jump(this.jump_pos);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// リソース全破棄
    /// </summary>
    public class LoadClean : ScriptCommand
    {
        private bool auto;
        public LoadClean() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // Any non-zero value selects the per-cache clear branch; zero calls
            // BaseLoader.ClearAll instead.
            this.auto = (scr.GetInt() == 0) ? false : true;
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (this.auto == true)
            {
                Loader.AeBinary.Clear(true);
                Loader.AePlayer.Clear();
                Loader.Prefab.Clear(true);
                Loader.Param.Clear(true);
                Loader.Script.Clear(true);
            }
            else
            {
                BaseLoader.ClearAll(true);
            }

            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// シーン切り替え
    /// </summary>
    public class LoadScene : ScriptCommand
    {
        private string name;
        public LoadScene() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name = scr.GetString();
            // A load is requested only when SceneName differs. If the argument names the current
            // scene, the command finishes once ActiveSceneName matches, without reloading.
            if (Garrimex.SceneManager.SceneName != this.name)
            {
                Garrimex.SceneManager.LoadScene(this.name);
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Waits on ActiveSceneName, which may be a different property from the SceneName
            // checked in Start.
            if (Garrimex.SceneManager.ActiveSceneName == this.name) { return true; }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 全リソースのロード完了待ち
    /// </summary>
    public class LoadWait : ScriptCommand
    {
        public LoadWait() : base() { }
        public override void Start(ScriptPlayer scr)
        {

        }

        public override bool Update(ScriptPlayer scr)
        {
            if (BaseLoader.IsBusy == false)
            {
                // BaseLoader.Complete is called once, on the first update where the loader is
                // idle.
                BaseLoader.Complete();
                return true;
            }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// フェードインして止める（※スクリーン画面ステージ中でフェードイン）
    /// </summary>
    public class LoaderScreenOff : ScriptCommand
    {
        public LoaderScreenOff() : base() { }

        public override void Start(ScriptPlayer scr)
        {

        }

        public override bool Update(ScriptPlayer scr)
        {
            Loader.Screen.Off();
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ゲートが開いてスクリーン画面表示
    /// </summary>
    public class LoaderScreenOn : ScriptCommand
    {
        private string tips;

        public LoaderScreenOn() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.tips = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // A null or empty tips argument shows OriginData.GetTips() instead.
            if (string.IsNullOrEmpty(this.tips) == false)
            {
                Loader.Screen.OnTips(this.tips);
            }
            else
            {
                Loader.Screen.OnTips(OriginData.GetTips());
            }

            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// スクリーン画面のチップス文字列を変更する
    /// </summary>
    public class LoaderScreenTipsSet : ScriptCommand
    {
        private string tips;

        public LoaderScreenTipsSet() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.tips = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // The string is written to Loader.Screen.Infomation as given, even when empty.
            Loader.Screen.Infomation = this.tips;
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// リソース全破棄
    /// </summary>
    public class ResourcesDelete : ScriptCommand
    {
        public ResourcesDelete() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Clears, in this order: the script's own resources, the loader caches, then graphics
            // and memory.
            scr.Res.Clean();
            BaseLoader.ClearAll(true);
            Garrimex.Graphic.Clear();
            Garrimex.Memory.Clear();

            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 帰りジャンプ位置にジャンプ
    /// </summary>
    public class Return : ScriptCommand
    {
        public Return() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Jumps to the position saved by the latest Routine.
            scr.Jump(scr.ReturnPos);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ルーチン実行
    /// </summary>
    public class Routine : ScriptCommand
    {
        private int jump;

        public Routine() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.jump = scr.GetInt();
            // The position is saved after GetInt has read the argument. A second Routine before
            // Return overwrites this single slot.
            scr.ReturnPos = scr.Data.Pos;
        }

        public override bool Update(ScriptPlayer scr)
        {
            scr.Jump(this.jump);
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 指定時間待つ
    /// </summary>
    public class Wait : ScriptCommand
    {
        private float time;

        public Wait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.time = scr.GetFloat();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // The check runs before the subtraction, so a zero or negative argument ends on the
            // first update. Example: 0.05 s with deltaTime 0.02 goes 0.05, 0.03, 0.01, -0.01, then
            // returns true on the fifth call.
            if (this.time <= 0.0f) { return true; }
            this.time -= Time.deltaTime;

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// シーン待ち
    /// </summary>
    public class WaitScene : ScriptCommand
    {
        private string name;

        public WaitScene() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Waits for ActiveSceneName to match; unlike LoadScene, it never requests a load.
            if (Garrimex.SceneManager.ActiveSceneName == this.name) { return true; }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// システムから発信されたスクリプト側で特別な処理を行うイベント
    /// </summary>
    public class SystemEventCheck : ScriptCommand
    {
        private string  ev_name;
        private bool    join;
        private bool    jump_flag;
        private int     jump_label;

        public SystemEventCheck() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.ev_name = scr.GetString();
            // Only 1 counts as true; any other value gives false.
            this.join	 = (scr.GetInt() == 1) ? true : false;
            this.jump_label	= scr.GetInt();
            this.jump_flag  = false;

            // The jump is decided once, in Start. Both the event prefix and the join flag must
            // match.
            if ((SystemEvent.Prefix == this.ev_name) &&
                (SystemEvent.Join == this.join))
            {
                this.jump_flag = true;
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (this.jump_flag == true)
            {
                // Jumps on a match; otherwise the script continues with the next command.
                scr.Jump(this.jump_label);
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チームユニットリストのステップが引数と一致するかチェックして一致したらイベントスキップ
    /// </summary>
    public class TeamUnitListStepWait : ScriptCommand
    {
        private string StepName;

        public TeamUnitListStepWait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.StepName = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Compares the text name of TeamUnitList.mStep with the argument, and only while
            // Team.Step is LOBBY.
            if ((Team.Step == Team.STEP.LOBBY) && (TeamUnitList.mStep.ToString() == StepName))
            {
                return true;
            }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 戦闘開始
    /// </summary>
    public class TutorialBattleStart : ScriptCommand
    {
        private string name;

        public TutorialBattleStart() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Does nothing when no Battle instance exists, and finishes at once either way.
            if (Battle.Instance != null)
            {
                Battle.Instance.TutorialStart();
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 戦闘終了待ち
    /// </summary>
    public class TutorialBattleWait : ScriptCommand
    {
        /// <summary>
        /// Maps the script argument to a battle state. Matching is exact and case-sensitive.
        /// </summary>
        private Dictionary<string, Battle.STATE> DicStatusName = new Dictionary<string, Battle.STATE>()
            {
                {"Warp", Battle.STATE.WARPEND},
                {"Start", Battle.STATE.START},
                {"Battle", Battle.STATE.BATTLE},
                {"End", Battle.STATE.BATTLE_END},
                {"Quit", Battle.STATE.QUIT},
            };
        private string name;
        Battle.STATE state;

        public TutorialBattleWait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name = scr.GetString();
            // A name not found in the map leaves state at its default enum value.
            foreach (var key in DicStatusName.Keys)
            {
                if (key == name)
                {
                    state = DicStatusName[key];
                    break;
                }
            }
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // Relies on the ordering of Battle.STATE: finishes once the battle has reached or
                // passed the named state. Returns false while no Battle instance exists.
                if (Battle.State >= state)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル戦闘ポーズ
    /// </summary>
    public class TutorialBattlePause : ScriptCommand
    {
        public TutorialBattlePause() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // Does nothing when no Battle instance exists.
                Battle.Instance.Puase();
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル戦闘ポーズ解除
    /// </summary>
    public class TutorialBattleResume : ScriptCommand
    {
        public TutorialBattleResume() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                Battle.Instance.Resume();
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル戦闘武器開始
    /// </summary>
    public class TutorialBattleWeaponStart : ScriptCommand
    {
        private string name;
        public TutorialBattleWeaponStart() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // Names other than "MAIN" and "EXEC" do nothing.
                switch (name)
                {
                    case "MAIN":
                        Battle.Instance.TutorialMainArmsStart();
                        break;
                    case "EXEC":
                        Battle.Instance.TutorialSpArmsStart();
                        break;
                }
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル戦闘武器終了
    /// </summary>
    public class TutorialBattleWeaponEnd : ScriptCommand
    {
        private string name;
        public TutorialBattleWeaponEnd() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.name = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // "MAIN" and "EXEC" both call the same TutorialEnd; any other name does nothing.
                switch (name)
                {
                    case "MAIN":
                        Battle.Instance.TutorialEnd();
                        break;
                    case "EXEC":
                        Battle.Instance.TutorialEnd();
                        break;
                }
            }
            return true;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル戦闘シネマ終了待ち
    /// </summary>
    public class TutorialBattleWaitCinema : ScriptCommand
    {
        private bool flag;

        public TutorialBattleWaitCinema() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // 1 waits for the cinema to become active; any other value waits for it to be
            // inactive.
            this.flag = (scr.GetInt() == 1) ? true : false;
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (this.flag)
            {
                if (BattleCinema.IsActive == true)
                {
                    return true;
                }
            }
            else
            {
                if (BattleCinema.IsActive == false)
                {
                    return true;
                }
            }

            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// チュートリアル終了
    /// </summary>
    public class TutorialEnd : ScriptCommand
    {
        public TutorialEnd() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // flag doubles as the return value, so the command keeps waiting for as long as it is
            // false.
            bool flag = true;
			if (Garrimex.SceneManager.ActiveSceneName == "CCC")
			{
				if (CCC.Instance != null)
				{
					if ((int)CCC.Instance.mStep < 5)//ドッグ内でcccが完了してない
					{
						flag = false;
					}
				}
			}

            if (flag)
            {
                // The exit request is queued only on the update that returns true, so it is added
                // once.
                BaseAPI.AddQueue(() =>
                {
                    WebAPI.User.exit_tutorial(() =>
                    {
                        // Runs in the API callback: it clears the local tutorial flag and then
                        // sends the tracking event.
                        UserData.Root.IsTutorial = false;
                        TrackEvent.Open("af_tutorial_completion");
                        TrackEvent.Push();
                    });
                });
            }

            return flag;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// 工廠内のサブシーンが引数と一致するかチェックして一致したらイベントスキップ
    /// </summary>
    public class TutorialFactoryWait : ScriptCommand
    {
        private string SubRoomName;

        public TutorialFactoryWait() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.SubRoomName = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Finishes when Factory is in its MAIN step and the current sub-scene name equals the
            // argument.
            if ((Factory.sStep == Factory.STEP.MAIN) && (Factory.sSubSceneName == SubRoomName))
            {
                return true;
            }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// アームズビルドのサブシーンが引数と一致するかチェックして一致したらイベントスキップ
    /// </summary>
    public class TutorialFactoryArmsBuildCheck : ScriptCommand
    {
        private string SubRoomName;
        public TutorialFactoryArmsBuildCheck() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            this.SubRoomName = scr.GetString();
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Compares the text name of ArmsBuild.sState with the argument.
            if (ArmsBuild.sState.ToString() == SubRoomName)
            {
                return true;
            }
            return false;
        }
    }
#endregion

#region スクリプト用クラス
    /// <summary>
    /// ロボットのダメージ報酬用（アームズビルド戦闘1）
    /// </summary>
    public class TutorialFactoryRobotDamage : ScriptCommand
    {
        public TutorialFactoryRobotDamage() : base() { }

        public override void Start(ScriptPlayer scr)
        {
        }

        public override bool Update(ScriptPlayer scr)
        {
            // Always uses the first unit of the first team; UserData.Teams and Unit must each have
            // at least one entry.
            HoldRobot robo    = UserData.Teams[0].Unit[0].Robot;
            // The robot's DUID is sent as a string. The callback applies BaseAPI.MethodData[0] to
            // the robot, and the command returns true without waiting for the response.
            WebAPI.Tutorial.robot_hp_reduce(robo.DUID.ToString(), () => {
                JsonData json = BaseAPI.MethodData[0];
                robo.SetServerData(json);
            });

            return true;
        }
    }
#endregion
}
