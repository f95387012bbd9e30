/*
 * Gives two names the values 0 and 1, in name order.
 */
#region


public class AtlasSubMenuBg
{

    public const int SUBMENUBG01 = 0;

    public const int SUBMENUBG02 = 1;
}

#endregion
