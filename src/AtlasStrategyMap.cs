/*
 * Assigns 31 names the values 0 through 30 in character-code order of the names, so inserting a
 * name ahead of others raises every later value by one.
 */
#region


public class AtlasStrategyMap
{

    public const int BATTLE_SKIP = 0;

    public const int BATTLE_SKIP_SP = 1;

    public const int BUTTON1 = 2;

    public const int BUTTON2 = 3;

    public const int CIRCLE01 = 4;

    public const int CIRCLE02 = 5;

    public const int FONT01 = 6;

    public const int FONT02 = 7;

    public const int FONT05 = 8;

    public const int HINT1 = 9;

    public const int HINT2 = 10;

    public const int HINT3 = 11;

    public const int RESOURCE01 = 12;

    public const int RESOURCE02 = 13;

    public const int RESOURCE03 = 14;

    public const int RESOURCE04 = 15;

    public const int RESOURCEBG1 = 16;

    public const int RESOURCEBG2 = 17;

    public const int RESOURCEBG3 = 18;

    /// <summary>
    /// RESOURCEBG5 takes 19, right after RESOURCEBG3 at 18, because the value counts sorted names
    /// and ignores the name's digit; FONT05 at 8 follows FONT02 at 7 in the same way.
    /// </summary>
    public const int RESOURCEBG5 = 19;

    public const int SKIPBG2 = 20;

    public const int SKIPBUTTON1 = 21;

    public const int SKIPBUTTON2 = 22;

    public const int SKIPSWITCHING1 = 23;

    public const int SKIPSWITCHING2 = 24;

    public const int SRANKCLEAR = 25;

    public const int STRATEGYMAPBG1 = 26;

    public const int STRATEGYMAPBG2 = 27;

    public const int STRATEGYMAPBG3 = 28;

    public const int STRATEGYMAPBG4 = 29;

    public const int STRATEGYMAPBG5 = 30;
}

#endregion
