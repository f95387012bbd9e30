/*
 * Shows a message box with a single OK button, using the text from the script argument, and holds
 * the script until OK is tapped. Update steps through a small status machine. PLAY builds the box
 * and registers a tap callback. MAIN idles. END removes the box and completes.
 */
using UnityEngine;
using System;

namespace Script
{
    public class MesBoxOk : ScriptCommand
    {
        /// <summary>
        /// PLAY runs once on the first Update. MAIN lasts until the tap callback moves the command
        /// to END.
        /// </summary>
        private enum STATUS { PLAY, MAIN, END }

        private string text_;
        private STATUS status_;

        public MesBoxOk() : base() { }
        public override void Start(ScriptPlayer scr)
        {
            this.text_ = scr.GetString();
            this.status_ = STATUS.PLAY;
        }

        public override bool Update(ScriptPlayer scr)
        {
            switch (this.status_)
            {
                case STATUS.PLAY:
                    MessageBox.Create(MessageBox.STYLE.TEXT_OK, false);
                    this.status_ = STATUS.MAIN;
                    MessageBox.Text = this.text_;
                    MessageBox.Disp(true);
                    // MessageBox calls this callback outside Update. Only an OK tap changes the
                    // status; any other tap value leaves the command waiting in MAIN.
                    MessageBox.TapAction = new Action<MessageBox.TAP>((MessageBox.TAP tap) =>
                    {
                        if (tap == MessageBox.TAP.OK) { this.status_ = STATUS.END; }
                    });
                    break;

                case STATUS.MAIN:
                    break;

                case STATUS.END:
                    // The box is deleted before the command reports completion.
                    MessageBox.Delete(false);
                    return true;
            }

            return false;
        }
    }
}
