//---------------------------------
//              定数
//---------------------------------
public class AeLocationIcon{
    /// <summary>
    /// The suffixes run opposite to the values: icon 2 is 0 and icon 1 is 1.
    /// </summary>
    public const int LOCATIONICON2 = 0; //アイコン２
    public const int LOCATIONICON1 = 1; //アイコン１
}
