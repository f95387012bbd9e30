using UnityEngine;

namespace Script
{
    /// <summary>
    /// アーぺー表示終了
    /// </summary>
    public class AeStop : ScriptCommand
    {
        //名前
        string name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            name = scr.GetString();
        }
        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            if (scr.Res.AeList.ContainsKey(name))
            {
                // Finishes in one frame whether or not the name is registered.
                scr.Res.AeList[name].Stop();
            }
            return true;
        }
    }
}
