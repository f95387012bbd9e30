/// <summary>
/// Defines pairs of constant-only classes, one attack and one damage class per name, whose public
/// int fields give fixed small indexes that other code reads by name; nothing here holds state or
/// runs logic. Two layouts appear: the classes with COM in the name number BASE as 0, MOUTH1 to
/// MOUTH3 as 1 to 3 and EYE1 to EYE3 as 4 to 6, while the later BTL-only classes count each run the
/// other way, so MOUTH3 is 1 and EYE1 is 6, and add IN, LOOP and OUT as 0, 1 and 2. Those last
/// three reuse the same integers as BASE, MOUTH3 and MOUTH2, so a value alone cannot tell which set
/// a caller meant. AeALNILAM_BTL_ATTACK_FACE departs from both layouts by having no MOUTH3 and
/// running 0 to 5. Being const, every value is copied into calling code at compile time, so a
/// change here only reaches assemblies rebuilt against this one.
/// </summary>
public class AeTSIH_COM_BTL_DAMAGE_FACE{
	/// <summary>
	/// BASE is 0 in every class of this file, so it is the one index whose meaning does not depend
	/// on which layout a class follows.
	/// </summary>
	public const int BASE	=0;
	/// <summary>
	/// In the COM layout mouth indexes rise with their suffix: MOUTH1 is 1, MOUTH2 is 2 and MOUTH3
	/// is 3.
	/// </summary>
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	/// <summary>
	/// Eye indexes continue straight after the mouths, so EYE1 is 4 and EYE3 is 6; the seven names
	/// cover 0 to 6 with no gaps and no repeats.
	/// </summary>
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Holds the same seven values as the damage class above, so a number taken from either class
/// carries nothing that says which of the two it came from.
/// </summary>
public class AeURANUS_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Same 0 to 6 COM numbering as its attack partner; a stored 5 means EYE2 whichever of the two
/// AeURANUS classes is used to read it.
/// </summary>
public class AeURANUS_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// The AeVEGA attack and damage classes share this numbering, so swapping one class name for the
/// other at a call site changes no compiled value.
/// </summary>
public class AeVEGA_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
public class AeVEGA_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// The KAI pair keeps the exact numbering of the plain AeVEGA pair, so MOUTH2 is 2 in all four
/// classes.
/// </summary>
public class AeVEGA_KAI_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
public class AeVEGA_KAI_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Another COM pair with ascending mouths then eyes; adding a slot after EYE3 would take 7, since 0
/// to 6 are all in use.
/// </summary>
public class AeVENUS_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
public class AeVENUS_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Follows the COM layout unchanged, so EYE3 is 6 here as in every COM class above.
/// </summary>
public class AeWHEELOFFORTUNE_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
public class AeWHEELOFFORTUNE_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Last COM attack class; after this pair the BTL group starts and the mouth and eye order flips,
/// so MOUTH1 is 1 here but 3 in AeACHERNAR_BTL_ATTACK_FACE.
/// </summary>
public class AeWORLD_COM_BTL_ATTACK_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
/// <summary>
/// Closes the COM group with the same seven values, BASE 0 through EYE3 6.
/// </summary>
public class AeWORLD_COM_BTL_DAMAGE_FACE{
	public const int BASE	=0;
	public const int MOUTH1	=1;
	public const int MOUTH2	=2;
	public const int MOUTH3	=3;
	public const int EYE1	=4;
	public const int EYE2	=5;
	public const int EYE3	=6;
}
///  BTL
public class AeACHERNAR_BTL_ATTACK_FACE{

	/// <summary>
	/// IN, LOOP and OUT form their own 0 to 2 sequence inside the class, separate from the face
	/// indexes that restart at 0 below.
	/// </summary>
	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	/// <summary>
	/// BASE shares 0 with IN, MOUTH3 shares 1 with LOOP and MOUTH2 shares 2 with OUT, so an int
	/// holding one of these has no tag saying which sequence it belongs to.
	/// </summary>
	public const int BASE	=0;
	/// <summary>
	/// Mouth indexes run downward here: MOUTH3 is 1 and MOUTH1 is 3, the reverse of the COM
	/// classes, where MOUTH1 is 1.
	/// </summary>
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	/// <summary>
	/// Eyes follow the same reversed order, EYE3 at 4 through EYE1 at 6, so within each run the
	/// highest suffix takes the lowest number.
	/// </summary>
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Numbering is identical to the attack class above it; for example EYE2 is 5 in both.
/// </summary>
public class AeACHERNAR_BTL_DAMAGE_FACE{

	/// <summary>
	/// The IN, LOOP and OUT set repeats in the damage class with the same 0, 1 and 2, so both
	/// classes of a pair can be read with one set of values.
	/// </summary>
	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Follows the reversed BTL layout: BASE 0, mouths 1 to 3 from MOUTH3 down, eyes 4 to 6 from EYE3
/// down.
/// </summary>
public class AeACRUX_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	/// <summary>
	/// As in the other BTL classes, MOUTH3 is 1 here, whereas in the COM classes MOUTH3 is 3; the
	/// suffix alone does not fix the number.
	/// </summary>
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Seven face values plus the three-step set, matching its attack partner value for value.
/// </summary>
public class AeACRUX_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Same BTL numbering; LOOP and MOUTH3 are both 1, so code comparing against a literal 1 cannot
/// tell which name it tested.
/// </summary>
public class AeALCOL_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Matches AeALCOL_BTL_ATTACK_FACE entry by entry, from IN 0 to EYE1 6.
/// </summary>
public class AeALCOL_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard BTL class: three sequence values 0 to 2, then seven face values 0 to 6.
/// </summary>
public class AeALCYONE_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALCYONE_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Follows the same reversed face order; EYE1 at 6 is the largest value in the class.
/// </summary>
public class AeALDEBARAN_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALDEBARAN_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Numbering matches the classes around it, so MOUTH2 is 2 and equal to OUT.
/// </summary>
public class AeALDERAMIN_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALDERAMIN_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard BTL layout; no value exceeds 6, so an array of seven entries indexed by these face
/// constants stays in range.
/// </summary>
public class AeALFIRK_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALFIRK_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Same ten constants with the same values as the neighbouring BTL classes.
/// </summary>
public class AeALGIEBA_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALGIEBA_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;
	
	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Reversed face order as elsewhere in the BTL group: MOUTH1 is 3 and EYE1 is 6.
/// </summary>
public class AeALGOL_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALGOL_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// First of three AeALIOTH pairs; the plain, FAM and KAI variants below all use this same
/// numbering.
/// </summary>
public class AeALIOTH_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALIOTH_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// The FAM variant copies the plain AeALIOTH values exactly, so EYE3 is 4 in both.
/// </summary>
public class AeALIOTH_FAM_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALIOTH_FAM_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// The KAI variant also keeps BASE 0 through EYE1 6 with IN, LOOP and OUT at 0 to 2.
/// </summary>
public class AeALIOTH_KAI_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALIOTH_KAI_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard BTL layout, seven face values in reversed suffix order.
/// </summary>
public class AeALMACH_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALMACH_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Same numbering as the other BTL attack classes; MOUTH1 is 3.
/// </summary>
public class AeALNAIR_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}


public class AeALNAIR_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// This attack class has six face values, 0 to 5, because it has no MOUTH3; each later name sits
/// one lower than in the other BTL classes.
/// </summary>
public class AeALNILAM_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	/// <summary>
	/// MOUTH2 takes 1, the value MOUTH3 holds elsewhere, so a literal 1 copied from another BTL
	/// class names a different slot here.
	/// </summary>
	public const int MOUTH2	=1;
	public const int MOUTH1	=2;
	/// <summary>
	/// EYE3 is 3 here, which equals MOUTH1 in the other BTL classes; only the named constant keeps
	/// the intended meaning.
	/// </summary>
	public const int EYE3	=3;
	public const int EYE2	=4;
	/// <summary>
	/// EYE1 ends the run at 5, one below the 6 it has in every other class of this file.
	/// </summary>
	public const int EYE1	=5;
}


/// <summary>
/// Back to the seven-value layout, 0 to 6, although its attack partner uses six; an index from one
/// does not name the same slot in the other, for example EYE1 is 5 in the attack class and 6 here.
/// </summary>
public class AeALNILAM_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard BTL layout again, with MOUTH3 present at 1.
/// </summary>
public class AeALNITAK_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALNITAK_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Same ten constants as the neighbouring BTL classes; BASE and IN are both 0.
/// </summary>
public class AeALPHARD_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALPHARD_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Follows the reversed BTL face order without change.
/// </summary>
public class AeALPHA_LUPI_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALPHA_LUPI_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard numbering; EYE2 is 5 as in every seven-value class here.
/// </summary>
public class AeALTAIR_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeALTAIR_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Plain AeANDOROMEDA pair; the KAI pair below repeats these values exactly.
/// </summary>
public class AeANDOROMEDA_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeANDOROMEDA_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// KAI variant with the same numbering as the plain class, so either can be read with the same
/// literals.
/// </summary>
public class AeANDOROMEDA_KAI_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeANDOROMEDA_KAI_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Plain AeANTARES pair in the reversed BTL layout.
/// </summary>
public class AeANTARES_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeANTARES_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// KAI variant matching the plain AeANTARES values, MOUTH3 1 through EYE1 6.
/// </summary>
public class AeANTARES_KAI_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeANTARES_KAI_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard BTL class; the three-step set and the face set again overlap on 0, 1 and 2.
/// </summary>
public class AeARCTURUS_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeARCTURUS_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Same layout; MOUTH2 and OUT are both 2.
/// </summary>
public class AeARNEB_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeARNEB_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Standard seven face values in reversed suffix order.
/// </summary>
public class AeASPIDISKE_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeASPIDISKE_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Numbering matches the other BTL classes, with EYE3 at 4.
/// </summary>
public class AeASTEROPE_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeASTEROPE_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

/// <summary>
/// Last pair in the file, using the same reversed layout, with IN, LOOP and OUT at 0 to 2.
/// </summary>
public class AeATRIA_BTL_ATTACK_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	public const int EYE1	=6;
}

public class AeATRIA_BTL_DAMAGE_FACE{

	public const int IN		=0;
	public const int LOOP	=1;
	public const int OUT	=2;

	public const int BASE	=0;
	public const int MOUTH3	=1;
	public const int MOUTH2	=2;
	public const int MOUTH1	=3;
	public const int EYE3	=4;
	public const int EYE2	=5;
	/// <summary>
	/// EYE1 is 6 here, as in every BTL class except AeALNILAM_BTL_ATTACK_FACE, where it is 5.
	/// </summary>
	public const int EYE1	=6;
}
