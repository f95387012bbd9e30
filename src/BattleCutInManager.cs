/// <summary>
/// Defines classes that each hold seven integer constants, 0 through 6, naming a base slot, three
/// eye slots and three mouth slots in the same order. Most names come as an ATTACK_FACE and a
/// DAMAGE_FACE class. No class has fields, methods or state. The classes never refer to each other,
/// and because the numbering is identical, code that reads an index gets the same number whichever
/// class it names. Since the members are const, the compiler copies each value into the code that
/// reads it, so changing a number means rebuilding every assembly that uses it.
/// </summary>
public class AtlasGirlsCutInBLCHARIOT_BTL_DAMAGE_FACE {
	/// <summary>
	/// BASE is slot 0, ahead of both groups, so the full layout spans 7 slots (highest value 6 plus
	/// one). An array indexed by these constants needs at least 7 entries.
	/// </summary>
	public const int BASE = 0;
	/// <summary>
	/// The eye slots follow BASE without gaps, so EYEn equals n, and a loop from EYE1 to EYE3
	/// inclusive visits exactly three slots: 1, 2, 3.
	/// </summary>
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	/// <summary>
	/// The mouth group starts right after the last eye, so MOUTHn equals n plus 3. For example,
	/// MOUTH2 = 2 + 3 = 5.
	/// </summary>
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	/// <summary>
	/// MOUTH3 = 6 is the highest value in every class. Adding a slot after it raises the count to
	/// 8, and the same change would be needed in each class to keep the numbering shared.
	/// </summary>
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDEATH_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	/// <summary>
	/// MOUTH1 = 4 is one more than the eye count of three, so a test such as index &gt;= MOUTH1
	/// separates mouth slots from eye and base slots.
	/// </summary>
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// The values within one class are all distinct, so they can serve as case labels in a single
/// switch without a duplicate-label compile error.
/// </summary>
public class AtlasGirlsCutInBLDEATH_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDEIMOS_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDEIMOS_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDENEBOLA_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDENEBOLA_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDENEBOLA_FAM_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDENEBOLA_FAM_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// Shares the layout of every other class. Code that picks one of these classes per name still
/// reads EYE2 as 2 and MOUTH3 as 6.
/// </summary>
public class AtlasGirlsCutInBLDENEB_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDENEB_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDEVIL_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDEVIL_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// Names with an extra underscore after BLDE keep the same seven-slot layout as the single-word
/// names, so the longer name changes nothing about the numbers.
/// </summary>
public class AtlasGirlsCutInBLDE_ATTACK_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_ATTACK_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// SEACH is used as written. Renaming the class would require updating every reference to it, but
/// the values read through those references stay 0 to 6.
/// </summary>
public class AtlasGirlsCutInBLDE_SEACH_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_SEACH_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_SNIPE_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_SNIPE_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_TANK_BTL_ATTACK_FACE {
	/// <summary>
	/// BASE is 0, so an array indexed with it reads its first element. An index of -1 or 7 falls
	/// outside a 7-entry array and would throw at run time.
	/// </summary>
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDE_TANK_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDIPHDA_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLDIPHDA_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELECTRA_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELECTRA_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELNATH_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELNATH_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELTANIN_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLELTANIN_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// The class is not static, so new can create an instance, but the instance carries nothing. C#
/// only allows a const member to be read through the type name, as in the class name followed by
/// .EYE1, not through an instance.
/// </summary>
public class AtlasGirlsCutInBLEMPEROR_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	/// <summary>
	/// A const cannot be assigned at run time. Code that tries to set MOUTH1 fails to compile
	/// instead of changing the layout for other readers.
	/// </summary>
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLEMPEROR_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLEMPRESS_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLEMPRESS_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLENCKE_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// The ordering BASE &lt; EYE1 &lt; EYE2 &lt; EYE3 &lt; MOUTH1 &lt; MOUTH2 &lt; MOUTH3 holds here
/// as in every class. Code that compares these values or sorts by them gets the same order no
/// matter which class it names.
/// </summary>
public class AtlasGirlsCutInBLENCKE_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLENIF_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLENIF_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLERRAI_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLERRAI_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLEXECUTIONER_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLEXECUTIONER_BTL_DAMAGE_FACE {
	/// <summary>
	/// BASE stays at 0 in every class, so zero-initialized int storage, which is the C# default,
	/// refers to the base slot rather than to an eye or mouth slot.
	/// </summary>
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOMALHAUT_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOMALHAUT_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOMALHAUT_SWIM_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOMALHAUT_SWIM_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	/// <summary>
	/// The eye range is 1 to 3 inclusive. Subtracting EYE1 from an eye index gives a zero-based
	/// offset, for example EYE3 - EYE1 = 2.
	/// </summary>
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOOL_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLFOOL_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	/// <summary>
	/// The mouth range is 4 to 6 inclusive. Subtracting MOUTH1 from a mouth index gives a
	/// zero-based offset, for example MOUTH3 - MOUTH1 = 6 - 4 = 2.
	/// </summary>
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLGANYMEDE_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLGANYMEDE_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLGARNET_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLGARNET_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHADAR_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHADAR_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHALLEY_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHALLEY_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// Like the other classes, it declares no constructor, so the compiler supplies a public
/// parameterless one. No class here derives from another, so each class's constants stand alone.
/// </summary>
public class AtlasGirlsCutInBLHANGEDMAN_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHANGEDMAN_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHAUMEA_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHAUMEA_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHERMIT_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHERMIT_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHIEROPHANT_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHIEROPHANT_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	/// <summary>
	/// Because these are const rather than static readonly, the number 4 is written into the code
	/// that reads MOUTH1. An assembly built against an older value keeps that value until it is
	/// recompiled.
	/// </summary>
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHIGHPRIESTESS_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHIGHPRIESTESS_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHOLMES_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHOLMES_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHOSHIJIRO_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHOSHIJIRO_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// Moving any constant out of the 0 to 6 pattern in this class alone would break the match with the
/// other classes. Code that reads indices from one class but applies them with another would then
/// address the wrong slot.
/// </summary>
public class AtlasGirlsCutInBLHYAKUTAKE_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

public class AtlasGirlsCutInBLHYAKUTAKE_BTL_DAMAGE_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}

/// <summary>
/// The final class follows the same pattern. Both the base-plus-three-eyes-plus-three-mouths split
/// and the total of seven slots are shared by every class declared above.
/// </summary>
public class AtlasGirlsCutInBLIO_BTL_ATTACK_FACE {
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	/// <summary>
	/// EYE3 = 3 is the last eye slot, one below MOUTH1, so the eye and mouth ranges meet with no
	/// gap and no overlap.
	/// </summary>
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	/// <summary>
	/// MOUTH3 = 6 ends this class's numbering. A loop written as index &lt; 7 or index &lt;= MOUTH3
	/// covers all seven slots exactly once.
	/// </summary>
	public const int MOUTH3 = 6;
}
