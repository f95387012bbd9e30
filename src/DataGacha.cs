/*
 * Plain value structs holding gacha definition rows. DataGacha describes normal gachas with
 * prices, ticket ids and free or discount flags. DataGachaEvent describes event gachas and carries
 * an event name. DataGachasBox describes box entries by reward type, count and rarity. Start and
 * end moments are stored as separate year, month, day and time integers.
 */
using UnityEngine;

public struct DataGacha
{
    public string ID;
    public string Name;
    public int    Tab;
    public string MiniBannerPath;
    public string BigBannerPath;
    public int    StartYear;
    public int    StartMonth;
    public int    StartDay;
    public int    StartTime;
    public int    EndYear;
    public int    EndMonth;
    public int    EndDay;
    public int    EndTime;
    public string Mode;
    public bool   IsFreeTarget;
    public string Item;
    public int    Price1;
    public int    Price10;
    public bool   IsDiscountTarget;
    public int    PriceDiscount;
    public string Ticket1;
    public string Ticket10;
    public string URL;
}

public struct DataGachaEvent
{
    public string ID;
    public string Name;
    public int    Tab;
    public string MiniBannerPath;
    public string BigBannerPath;
    public int    StartYear;
    public int    StartMonth;
    public int    StartDay;
    public int    StartTime;
    public int    EndYear;
    public int    EndMonth;
    public int    EndDay;
    public int    EndTime;
    public string Item;
    public string URL;
    public string EventName;
}
 
public struct DataGachasBox
{
    public string ID;
    /// <summary>
    /// Typed by the same REWORD enum that the reward code switches on.
    /// </summary>
    public REWORD RewordType;
    public int    Num;
    public bool   IsResetKey;
    public int    Rarity;
    public int    SortId;
    public bool   IsEffect;
}
