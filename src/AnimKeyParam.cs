/*
 * Defines, for each named face, a pair of classes that hold only integer constants. The FACE01
 * class gives BASE and three EYE names the values 0 through 3. The matching LipSynch class gives
 * six LIPSYNCH names the values 0 through 5 and three MOUTH names the values 0 through 2. Every
 * FACE01 class uses the same numbers, and so does every LipSynch class, so code written against
 * one character's names reads the same integers from any other character. The classes have no
 * state or methods and need no setup or call order; callers read the constants through the class
 * name, and because the members are const, the values are copied into the calling code when it is
 * compiled.
 */
using LitJson;

/// <summary>
/// Four face values run from 0 to 3 with BASE first. The EYE numbering runs opposite to the values,
/// so EYE number n is 4 minus n: EYE01 is 4 - 1 = 3 and EYE03 is 4 - 3 = 1.
/// </summary>
public class AeDE_ATTACK_FACE01
{
    /// <summary>
    /// BASE takes 0, the one value here that no EYE constant uses.
    /// </summary>
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Two groups share this class and overlap in value. LIPSYNCH01 to LIPSYNCH06 cover 0 to 5, and
/// MOUTH03 to MOUTH01 cover 0 to 2, so a lone integer 0, 1 or 2 can stand for a member of either
/// group.
/// </summary>
public class AeDE_ATTACK_FACE01_LipSynch
{
    /// <summary>
    /// LIPSYNCH number n maps to n minus 1, so LIPSYNCH01 is 0 and LIPSYNCH06 is 6 - 1 = 5.
    /// </summary>
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    /// <summary>
    /// MOUTH number n maps to 3 minus n, so MOUTH03 is 0 and MOUTH01 is 2. As a result MOUTH03
    /// equals LIPSYNCH01, MOUTH02 equals LIPSYNCH02, and MOUTH01 equals LIPSYNCH03.
    /// </summary>
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// An int read from here compares equal to the same-named constant of any other character's FACE01
/// class. Code that keeps only the integer therefore cannot tell which class supplied it.
/// </summary>
public class AeDE_SEACH_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// MOUTH03 and LIPSYNCH01 are both 0, so a switch on one int that lists both as case labels fails
/// to compile with a duplicate case value. The same holds for MOUTH02 with LIPSYNCH02 and for
/// MOUTH01 with LIPSYNCH03.
/// </summary>
public class AeDE_SEACH_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Const members are read through the class name; reading one through an instance does not compile.
/// An instance made with new carries no data.
/// </summary>
public class AeDE_SNIPE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// The six LIPSYNCH values form the gapless run 0 to 5. A loop from LIPSYNCH01 up to and including
/// LIPSYNCH06 therefore visits each value once.
/// </summary>
public class AeDE_SNIPE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Editing a number here changes only code compiled afterwards. Assemblies already built against
/// the old value keep the copy inlined into them.
/// </summary>
public class AeDE_TANK_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// The highest value in this class is LIPSYNCH06 = 5, so six slots, 0 through 5, cover every
/// constant in both groups.
/// </summary>
public class AeDE_TANK_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// EYE02 sits in the middle at 2 in both orderings. By name, EYE01, EYE02, EYE03 give 3, 2, 1; by
/// value, 1, 2, 3 give EYE03, EYE02, EYE01.
/// </summary>
public class AeDIPHDA_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// MOUTH values stay within 0 to 2, inside the LIPSYNCH range of 0 to 5. Any value taken by a MOUTH
/// name is also taken by a LIPSYNCH name.
/// </summary>
public class AeDIPHDA_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// No two names share a number here. This differs from the LipSynch class, where two groups
/// overlap.
/// </summary>
public class AeELECTRA_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// For the MOUTH group, declared order is not name order. MOUTH03 is declared first with 0, and
/// MOUTH01 is declared last with 2.
/// </summary>
public class AeELECTRA_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Moving a caller from one character's FACE01 class to another leaves the integers it passes
/// unchanged, since all of them hold the same four numbers.
/// </summary>
public class AeELNATH_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// LIPSYNCH04 is 4 - 1 = 3, one past MOUTH01 at 2. It is the lowest LIPSYNCH value with no MOUTH
/// constant of equal value.
/// </summary>
public class AeELNATH_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// The values are consecutive from BASE: BASE + 1 gives EYE03 and BASE + 3 gives EYE01.
/// </summary>
public class AeELTANIN_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Values 3, 4 and 5 belong only to LIPSYNCH04, LIPSYNCH05 and LIPSYNCH06. Values 0, 1 and 2 each
/// belong to one LIPSYNCH and one MOUTH constant.
/// </summary>
public class AeELTANIN_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// The four members are fixed at compile time and need no instance or initialisation before use.
/// </summary>
public class AeEMPEROR_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Across both groups, nine names map onto six distinct integers, 0 to 5.
/// </summary>
public class AeEMPEROR_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeEMPRESS_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeEMPRESS_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// The largest value is EYE01 = 3, so any integer outside 0 to 3 matches none of these names.
/// </summary>
public class AeENCKE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// LIPSYNCH05 is 5 - 1 = 4. MOUTH02 is 3 - 2 = 1, equal to LIPSYNCH02. A value of 6 matches no name
/// in this class.
/// </summary>
public class AeENCKE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Sorting these constants by value yields BASE, EYE03, EYE02, EYE01.
/// </summary>
public class AeENIF_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Sorting all nine names by value interleaves the groups. Value 0 holds LIPSYNCH01 and MOUTH03, 1
/// holds LIPSYNCH02 and MOUTH02, and 2 holds LIPSYNCH03 and MOUTH01. Values 3, 4 and 5 hold
/// LIPSYNCH04 to LIPSYNCH06 alone.
/// </summary>
public class AeENIF_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// These are const int rather than an enum, so they mix with any int without a cast. The compiler
/// does not stop a FACE01 value from being passed where a LipSynch value is expected.
/// </summary>
public class AeERRAI_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeERRAI_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// The four names occupy every integer from 0 through 3 exactly once.
/// </summary>
public class AeEXECUTIONER_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Comparing an int with LIPSYNCH01 or with MOUTH03 gives the same result, since both are 0.
/// </summary>
public class AeEXECUTIONER_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Values match the FOMALHAUT_SWIM face class below name for name, so the two yield identical
/// integers.
/// </summary>
public class AeFOMALHAUT_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeFOMALHAUT_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// As in every FACE01 class, EYE01 is 3 and EYE03 is 1.
/// </summary>
public class AeFOMALHAUT_SWIM_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// LIPSYNCH03 = 2 is the highest value shared with a MOUTH name, MOUTH01.
/// </summary>
public class AeFOMALHAUT_SWIM_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// A const int is a constant expression, so these names may appear in other const declarations,
/// attribute arguments and case labels.
/// </summary>
public class AeFOOL_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// The MOUTH group spans MOUTH01 minus MOUTH03, which is 2 - 0 = 2. The LIPSYNCH group spans
/// LIPSYNCH06 minus LIPSYNCH01, which is 5 - 0 = 5.
/// </summary>
public class AeFOOL_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeGANYMEDE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Each name is reached through its own class name, so same-named members of different classes stay
/// distinct in source, yet their integers are equal.
/// </summary>
public class AeGANYMEDE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// EYE02 = 2 is the only EYE constant whose name digit equals its value.
/// </summary>
public class AeGARNET_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeGARNET_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHADAR_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHADAR_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHALLEY_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// LIPSYNCH02 is 2 - 1 = 1, the same as MOUTH02, which is 3 - 2 = 1. Of the three equal-valued
/// pairs, only this one also has matching name digits.
/// </summary>
public class AeHALLEY_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHANGEDMAN_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHANGEDMAN_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHAUMEA_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHAUMEA_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// EYE values 1, 2 and 3 sit directly above BASE. Among this class's names, testing value &gt; BASE
/// picks out exactly the EYE names.
/// </summary>
public class AeHERMIT_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHERMIT_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHIEROPHANT_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHIEROPHANT_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHIGHPRIESTESS_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHIGHPRIESTESS_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHOLMES_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Half of the six LIPSYNCH values, 0 to 2, have a MOUTH twin. The upper half, 3 to 5, do not.
/// </summary>
public class AeHOLMES_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHOSHIJIRO_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHOSHIJIRO_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeHYAKUTAKE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeHYAKUTAKE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// BASE, EYE03, EYE02 and EYE01 take 0, 1, 2 and 3 in declaration order.
/// </summary>
public class AeIO_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeIO_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeJUDGEMENT_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeJUDGEMENT_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeJUPITER_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Both groups rise by one in declaration order. For the MOUTH names, the digit in the name falls
/// as the value rises.
/// </summary>
public class AeJUPITER_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeJUSTICE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeJUSTICE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// The underscore inside the character part of the class name does not change the layout: the four
/// values match every other FACE01 class.
/// </summary>
public class AeKAUS_AUSTRALIS_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeKAUS_AUSTRALIS_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeKOCHAB_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeKOCHAB_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeKOHOUTEK_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// A value of 4 identifies LIPSYNCH05 alone. A value of 1 identifies either LIPSYNCH02 or MOUTH02.
/// </summary>
public class AeKOHOUTEK_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeKOO_SHE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeKOO_SHE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// BASE is the lowest value, so ordering by value puts it before all three EYE names.
/// </summary>
public class AeLAZY_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeLAZY_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeLOVERS_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeLOVERS_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeLUNA_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// The three MOUTH values fit inside the first three LIPSYNCH values. A range check of 0 to 2
/// accepts every MOUTH name along with LIPSYNCH01 to LIPSYNCH03.
/// </summary>
public class AeLUNA_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeMAGICIAN_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

public class AeMAGICIAN_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

public class AeMAGNATE_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}

/// <summary>
/// Nine names and six distinct values, identical to every other LipSynch class.
/// </summary>
public class AeMAGNATE_FACE01_LipSynch
{
    public const int LIPSYNCH01 = 0;
    public const int LIPSYNCH02 = 1;
    public const int LIPSYNCH03 = 2;
    public const int LIPSYNCH04 = 3;
    public const int LIPSYNCH05 = 4;
    public const int LIPSYNCH06 = 5;
    public const int MOUTH03 = 0;
    public const int MOUTH02 = 1;
    public const int MOUTH01 = 2;
}

/// <summary>
/// Four constants, 0 through 3, with EYE numbered in reverse of value, as in every FACE01 class.
/// </summary>
public class AeMAIA_FACE01
{
    public const int BASE = 0;
    public const int EYE03 = 1;
    public const int EYE02 = 2;
    public const int EYE01 = 3;
}
