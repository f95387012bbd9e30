/*
 * Script command that puts a character cut-in into one of the script's cut-in slots. Start reads
 * the slot and a character id, builds the animation and atlas names from that id, and creates a
 * new cut-in unless the slot is still playing. Update finishes at once.
 */
using UnityEngine;
using static ScriptResources;

namespace Script
{
    /// <summary>
    /// カットイン画像設定
    /// </summary>
    public class CutInCharaSet : ScriptCommand
    {
        //貼りたい場所
        int lr_;

        //貼りたいキャラの国際ＩＤ
        string char_gid_;

        //アーぺー名
        string ae_name;
        //アトラス名
        string atlas_name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // lr_ is the slot index in the shared cut-in array.
            lr_ = scr.GetInt();

            char_gid_ = scr.GetString();

            // An empty character id skips all setup, so the slot keeps its current contents.
            if (char_gid_ != string.Empty)
            {
                //国際からソースを探す
                ae_name = OriginData.GirlsToAe(char_gid_, "GirlsCutInBL", "BTL_ATTACK_FACE");
                // The atlas name gets "_BTL_ATTACK_FACE" added to the end of the name built for
                // the character.
                atlas_name = OriginData.GirlsToAtlas(char_gid_, "GirlsCutInBL") + "_BTL_ATTACK_FACE";

                // A slot that is still playing keeps its current cut-in. Only an empty or finished
                // slot is replaced.
                if (scr.Res.CutinChar[lr_] == null || scr.Res.CutinChar[lr_].PlayFlag == false)
                {
                    //新規生成
                    EventCutinChar data = new EventCutinChar(ae_name, atlas_name, lr_);
                    scr.Res.CutinChar[lr_] = data;
                }
            }
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // Update always reports completion, so the script moves on without waiting for the
            // cut-in.
            return true;
        }
    }
}
