using UnityEngine;

namespace Script
{
    /// <summary>
    /// カットイン画像削除(終了演出込み)
    /// </summary>
    public class CutInCharaClr : ScriptCommand
    {
        //えーぺー名
        int lr_;

		/// <summary>
		/// シナリオ開始
		/// </summary>
		/// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
		{
            // Index into CutinChar, read from the script; an out-of-range value throws.
            lr_ = scr.GetInt();

            // Only requests the exit animation; Update waits until it has finished.
            if (scr.Res.CutinChar[lr_] != null )
            {
                //えだをするまで処理を終了しない
                scr.Res.CutinChar[lr_].EndFlag = true;
            }
		}
		
		/// <summary>
		/// l主処理
		/// </summary>
		/// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
		{
            //ラベルが終わったら大丈夫
            if (scr.Res.CutinChar[lr_] != null && scr.Res.CutinChar[lr_].PlayFlag)
			{
				// Blocks while the character is still playing its exit.
				return false;
			}
			return true;
		}
	}
}
