/// <summary>
/// Value struct holding one shop item row: name, text, price, icon, count, tab and display flags.
/// </summary>
public struct DataShopItem
{
    public string ID;
    public string Name;
    public string Text;
    public int    Price;
    public int    Type;
    public string Icon;
    public int    Count;
    public string ValueID;
    public int    Tab;
    public bool   Display;
    public bool   Emergency;
}
