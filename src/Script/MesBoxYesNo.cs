/*
 * Shows a Yes/No message box and branches the script on the answer. Start reads the text and a
 * jump target. Yes ends the command so the script continues with the next command. No jumps to the
 * target first and then ends. The box is created on the first Update, and the answer arrives
 * through the MessageBox tap callback.
 */
using UnityEngine;
using System;

namespace Script
{
    public class MesBoxYesNo : ScriptCommand
    {
        private enum STATUS { PLAY, MAIN, JUMP, END }

        private string text_;
        private STATUS status_;
        /// <summary>
        /// Script position used when No is tapped; it is replaced by the integer argument in Start.
        /// </summary>
        private int jump_pos_ = -1;

        public MesBoxYesNo() : base() { }
        public override void Start(ScriptPlayer scr)
        {
            this.text_ = scr.GetString();
            this.jump_pos_ = scr.GetInt();
            this.status_ = STATUS.PLAY;
        }

        public override bool Update(ScriptPlayer scr)
        {
            switch (this.status_)
            {
                case STATUS.PLAY:
                    MessageBox.Create(MessageBox.STYLE.TEXT_YESNO, false);
                    this.status_ = STATUS.MAIN;
                    MessageBox.Text = this.text_;
                    MessageBox.Disp(true);
                    // Yes goes to END and No goes to JUMP. Any other tap value leaves the command
                    // in MAIN.
                    MessageBox.TapAction = new Action<MessageBox.TAP>((MessageBox.TAP tap) =>
                    {
                        if (tap == MessageBox.TAP.YES) { this.status_ = STATUS.END; }
                        else if (tap == MessageBox.TAP.NO) { this.status_ = STATUS.JUMP; }
                    });
                    break;

                case STATUS.MAIN:
                    break;

                // The jump is made before returning true, so the player continues from jump_pos_
                // instead of the command after this one.
                case STATUS.JUMP:
                    MessageBox.Delete(false);
                    scr.Jump(this.jump_pos_);
                    return true;

                // The Yes path only removes the box; the script's read position is left unchanged.
                case STATUS.END:
                    MessageBox.Delete(false);
                    return true;
            }

            return false;
        }
    }
}
