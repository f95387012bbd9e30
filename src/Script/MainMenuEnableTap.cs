namespace Script
{
    /// <summary>
    /// メインメニュータップ可能
    /// </summary>
    public class MainMenuEnableTap : ScriptCommand
    {
        private bool enable;

        public MainMenuEnableTap() : base() { }

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="scr">スクリプトプレイヤー</param>
        public override void Start(ScriptPlayer scr)
        {
            // Only an argument of exactly 1 enables tapping; 0, 2 or any other value disables it.
            enable = (scr.GetInt() == 1) ? true : false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="scr">スクリプトプレイヤー</param>
        /// <returns>完了したらtrue</returns>
        public override bool Update(ScriptPlayer scr)
        {
            // Applied in Update, so the flag changes when the player reaches this command, not
            // when the argument is read.
            MainMenu.EnableTap = enable;
            return true;
        }
    }
}
