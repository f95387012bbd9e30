/*
 * Gives six names the values 0 to 5 in character-code order of the names.
 */
#region


public class AtlasTerms
{

    public const int BASE = 0;

    public const int LINE = 1;

    public const int PARTICLE = 2;

    public const int SHINE = 3;

    public const int TERMSBG = 4;

    public const int TERMSFONT = 5;
}

#endregion
