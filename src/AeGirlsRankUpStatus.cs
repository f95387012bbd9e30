//---------------------------------
//              定数
//---------------------------------
public class AeGirlsRankUpStatus {
    /// <summary>
    /// Values run 0 to 22 with no gaps or repeats; the LVNEXT through RANK1 entries reappear in
    /// AeGirlsRankUpTopAfter shifted up by 96, while ARROW there is 94 rather than 97.
    /// </summary>
    public const int STATUSWIN = 0;                 // ステータスWIN
    public const int ARROW = 1;                     // 矢印
    public const int LVNEXT = 2;                    // Lv枠           
    public const int LV = 3;                        // Lv
    public const int LVFONT = 4;                    // Lvフォント
    public const int RANKMAX = 5;                   // ランク最大
    /// <summary>
    /// The next-rank run counts down in name as the value counts up, so RANKNEXTn equals 14 minus
    /// n: RANKNEXT8 is 6 and RANKNEXT1 is 13.
    /// </summary>
    public const int RANKNEXT8 = 6;                 // 次ランク8
    public const int RANKNEXT7 = 7;                 // 次ランク7
    public const int RANKNEXT6 = 8;                 // 次ランク6
    public const int RANKNEXT5 = 9;                 // 次ランク5
    public const int RANKNEXT4 = 10;                // 次ランク4
    public const int RANKNEXT3 = 11;                // 次ランク3
    public const int RANKNEXT2 = 12;                // 次ランク2
    public const int RANKNEXT1 = 13;                // 次ランク1
    /// <summary>
    /// The rank run follows straight after with the same layout, so RANKn equals 22 minus n and
    /// sits eight above RANKNEXTn, e.g. RANK3 is 19 and RANKNEXT3 is 11.
    /// </summary>
    public const int RANK8 = 14;                    // ランク8
    public const int RANK7 = 15;                    // ランク7
    public const int RANK6 = 16;                    // ランク6
    public const int RANK5 = 17;                    // ランク5
    public const int RANK4 = 18;                    // ランク4
    public const int RANK3 = 19;                    // ランク3
    public const int RANK2 = 20;                    // ランク2
    public const int RANK1 = 21;                    // ランク1
    public const int NEXTBTN = 22;                  // 次へボタン
}
