/*
 * Fills the next choice slot: it writes the text into the slot's "Text" part, stores the jump
 * position in Label and advances Id.
 */
using System;
using System.Text;
using UnityEngine;

namespace Script
{
    public class ChoicesSet : ScriptCommand
    {
        private string text_;
        private int jump_pos_ = -1;

        public ChoicesSet()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            text_ = scr.GetString();
            jump_pos_ = scr.GetInt();
        }


        public override bool Update(ScriptPlayer scr)
        {
            // Calls beyond the slot count are ignored. With 3 slots, Id goes 0, 1, 2; a fourth
            // call sees Id 3 and changes nothing.
            if (scr.Res.Choices.Id < scr.Res.Choices.AeSelectList.Length)
            {
                scr.Res.Choices.AeSelectList[scr.Res.Choices.Id]["Text"].String = text_;
                scr.Res.Choices.Label[scr.Res.Choices.Id] = jump_pos_;
                scr.Res.Choices.Id++;
            }
	        return true;
        }
    }
}
