/// <summary>
/// Defines 30 integer constants valued 0 through 29 without gaps: seven opening names, then three
/// five-member button blocks, then seven sort names and one closing name.
/// </summary>
public class AeFriendSort {
    public const int BLACK = 0;
    public const int WINFRAME4 = 1;
    public const int WINFRAME3 = 2;
    public const int WINFRAME2 = 3;
    public const int WINFRAME1 = 4;
    public const int WINEDGE2 = 5;
    public const int WINEDGE1 = 6;
    /// <summary>
    /// Each button block lists FRAME3, FRAME2, FRAME1, FONT, BTN, so RESET starts at 7, CANCEL at
    /// 12 and UPDATE at 17.
    /// </summary>
    public const int RESETBUTTONFRAME3 = 7;
    public const int RESETBUTTONFRAME2 = 8;
    public const int RESETBUTTONFRAME1 = 9;
    public const int RESETBUTTONFONT = 10;
    public const int RESETBTN = 11;
    public const int CANCELBUTTONFRAME3 = 12;
    public const int CANCELBUTTONFRAME2 = 13;
    public const int CANCELBUTTONFRAME1 = 14;
    public const int CANCELBUTTONFONT = 15;
    public const int CANCELBTN = 16;
    public const int UPDATEBUTTONFRAME3 = 17;
    public const int UPDATEBUTTONFRAME2 = 18;
    public const int UPDATEBUTTONFRAME1 = 19;
    public const int UPDATEBUTTONFONT = 20;
    public const int UPDATEBTN = 21;
    /// <summary>
    /// These are numbered in reverse: SORTBTNn equals 29 minus n, so SORTBTN7 is 22 and SORTBTN1 is
    /// 28.
    /// </summary>
    public const int SORTBTN7 = 22;
    public const int SORTBTN6 = 23;
    public const int SORTBTN5 = 24;
    public const int SORTBTN4 = 25;
    public const int SORTBTN3 = 26;
    public const int SORTBTN2 = 27;
    public const int SORTBTN1 = 28;
    public const int CATEGORY_ORDER = 29;
}
