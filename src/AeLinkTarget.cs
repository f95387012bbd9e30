//---------------------------------
//              定数
//---------------------------------
public class AeLinkTarget{
    /// <summary>
    /// Values run 0 to 18 without gaps; EFRINGn equals n minus 1 and EFLINEn equals n plus 3.
    /// </summary>
    public const int EFRING1 = 0;               //リングエフェクト1
    public const int EFRING2 = 1;               //リングエフェクト2
    public const int EFRING3 = 2;               //リングエフェクト3
    public const int EFRING4 = 3;               //リングエフェクト4
    public const int EFLINE1 = 4;               //ラインエフェクト1
    public const int EFLINE2 = 5;               //ラインエフェクト2
    public const int EFLINE3 = 6;               //ラインエフェクト3
    public const int EFLINE4 = 7;               //ラインエフェクト4
    public const int EFLINE5 = 8;               //ラインエフェクト5
    public const int EFLINE6 = 9;               //ラインエフェクト6
    /// <summary>
    /// The targets come in the order 1, 2, 5, 4, 3 at 10 to 14, and their EF counterparts in the
    /// order 1, 2, 4, 3 at 15 to 18 with no EF entry for target 5, so no single offset maps a
    /// target to its EF entry.
    /// </summary>
    public const int LINKTARGET1 = 10;          //ターゲット1
    public const int LINKTARGET2 = 11;          //ターゲット2
    public const int LINKTARGET5 = 12;          //ターゲット5
    public const int LINKTARGET4 = 13;          //ターゲット4
    public const int LINKTARGET3 = 14;          //ターゲット3
    public const int LINKTARGET1EF = 15;        //ターゲット1
    public const int LINKTARGET2EF = 16;        //ターゲット2
    public const int LINKTARGET4EF = 17;        //ターゲット4
    public const int LINKTARGET3EF = 18;        //ターゲット3
}
