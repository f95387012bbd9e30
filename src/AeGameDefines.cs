/// <summary>
/// Defines a series of classes, paired as ATTACK_FACE and DAMAGE_FACE per name, that each hold the
/// same seven int constants: BASE at 0, MOUTH1 to MOUTH3 at 1 to 3, and EYE1 to EYE3 at 4 to 6.
/// None of the classes has state or methods, so code reads the values through the type name, such
/// as AeANTARES_COM_BTL_ATTACK_FACE.EYE2, which is 5. Every class uses identical numbers, so the
/// value for a member name does not depend on which class it is read from. As plain ints, the
/// values carry no type that keeps one class's values apart from another's. Because they are public
/// const fields, the numbers are copied into calling code when it is compiled, so a change reaches
/// callers only after they are rebuilt.
/// </summary>
public class AeANTARES_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The DAMAGE_FACE class repeats the ATTACK_FACE numbers member for member, so
/// AeANTARES_COM_BTL_DAMAGE_FACE.MOUTH2 and AeANTARES_COM_BTL_ATTACK_FACE.MOUTH2 are both 2 and
/// compare equal.
/// </summary>
public class AeANTARES_COM_BTL_DAMAGE_FACE
{
    /// <summary>
    /// BASE is 0, which is also the default of an int, so an unassigned int field or each element
    /// of a new int[3] already equals BASE until something else is stored in it.
    /// </summary>
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    /// <summary>
    /// MOUTHn equals n, and the EYE run starts right after MOUTH3, so EYEn equals n + 3: EYE1 is 4
    /// and EYE3 is 6. Together with BASE, the seven values fill 0 to 6 with no gap or repeat.
    /// </summary>
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The KAI classes carry the same numbers as the ANTARES classes without KAI; nothing in the code
/// ties the two, so they agree only because each literal matches.
/// </summary>
public class AeANTARES_KAI_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    /// <summary>
    /// Each literal stands alone rather than being written as MOUTH3 + 1, so editing MOUTH3 in this
    /// class would leave EYE1 at 4.
    /// </summary>
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeANTARES_KAI_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Like the others here, this class is neither static nor sealed, so new
/// AeARCTURUS_COM_BTL_ATTACK_FACE() compiles through the implicit constructor, but the object it
/// makes has no instance fields.
/// </summary>
public class AeARCTURUS_COM_BTL_ATTACK_FACE
{
    /// <summary>
    /// A const field is implicitly static in C#, so reading it through an instance does not
    /// compile; BASE is read as AeARCTURUS_COM_BTL_ATTACK_FACE.BASE.
    /// </summary>
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeARCTURUS_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The 0x prefix only marks hexadecimal; 0x00 to 0x06 are the int values 0 to 6, the same as
/// writing them in decimal.
/// </summary>
public class AeARNEB_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    /// <summary>
    /// Each EYE member differs from the same-numbered MOUTH member by 3; for example, EYE1 - MOUTH1
    /// is 4 - 1 = 3, as long as every literal keeps its current value.
    /// </summary>
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeARNEB_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// As compile-time constants, these members can serve as switch case labels or attribute arguments;
/// case AeASPIDISKE_COM_BTL_ATTACK_FACE.EYE3: matches the int 6.
/// </summary>
public class AeASPIDISKE_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Using AeASPIDISKE_COM_BTL_DAMAGE_FACE.EYE3 and AeASPIDISKE_COM_BTL_ATTACK_FACE.EYE3 as two case
/// labels in one switch is a compile error, since both are 6 and C# rejects duplicate case values.
/// </summary>
public class AeASPIDISKE_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// A value v matches a member here only when 0 &lt;= v &lt;= 6; 1 to 3 are the MOUTH members and 4
/// to 6 are the EYE members, so v = 5 is EYE2 and v = 7 matches none.
/// </summary>
public class AeASTEROPE_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    /// <summary>
    /// At 3, MOUTH3 is the highest MOUTH value and sits just below EYE1, so the test v &lt;= MOUTH3
    /// splits the MOUTH group from the EYE group for any v from 1 to 6.
    /// </summary>
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeASTEROPE_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// An array indexed by these values needs length EYE3 + 1, which is 7, since the lowest member is 0
/// and the highest is 6.
/// </summary>
public class AeATRIA_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The compiler folds arithmetic on constants, so AeATRIA_COM_BTL_DAMAGE_FACE.EYE3 -
/// AeATRIA_COM_BTL_DAMAGE_FACE.EYE1 + 1 becomes the constant 3, the count of EYE members.
/// </summary>
public class AeATRIA_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// A value read from the AVIOR classes is a plain int, so the compiler accepts it anywhere an int
/// is expected, including where a constant from another class here would go.
/// </summary>
public class AeAVIOR_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeAVIOR_COM_BTL_DAMAGE_FACE
{
    /// <summary>
    /// BASE alone has value 0; because an unset int field is also 0, the number by itself does not
    /// show whether BASE was chosen or the field was never written.
    /// </summary>
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBECRUX_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBECRUX_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The SWIM pair copies the plain BECRUX numbers, so AeBECRUX_SWIM_COM_BTL_ATTACK_FACE.MOUTH1 and
/// AeBECRUX_COM_BTL_ATTACK_FACE.MOUTH1 are both 1.
/// </summary>
public class AeBECRUX_SWIM_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBECRUX_SWIM_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// From any EYE member, the same-numbered MOUTH member is its value minus 3: EYE3 (6) gives 3,
/// which is MOUTH3.
/// </summary>
public class AeBELLATRIX_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBELLATRIX_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The values are not separate bits, so they cannot be OR-combined and then taken apart again:
/// MOUTH1 | MOUTH2 is 1 | 2 = 3, which cannot be told apart from MOUTH3.
/// </summary>
public class AeBENETNASCH_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBENETNASCH_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// For v from 1 to 6, (v - 1) / 3 gives 0 for a MOUTH member and 1 for an EYE member, and (v - 1) %
/// 3 + 1 gives its digit; v = 6 yields 1 and 3, which is EYE3.
/// </summary>
public class AeBETELGEUSE_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBETELGEUSE_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Converting a member to text gives only its digits, since it is an int:
/// AeBRIGHTMAN_COM_BTL_ATTACK_FACE.EYE2.ToString() returns "5", not the member name.
/// </summary>
public class AeBRIGHTMAN_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeBRIGHTMAN_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Every value fits in a byte, so (byte)AeCALLISTO_COM_BTL_ATTACK_FACE.EYE3 stays 6, and the same
/// holds for sbyte or short.
/// </summary>
public class AeCALLISTO_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCALLISTO_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Through reflection, GetFields with public and static binding flags lists seven fields for this
/// class, each with IsLiteral true, because C# const fields are stored as literal fields.
/// </summary>
public class AeCANOPUS_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCANOPUS_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Numerically, BASE is below every MOUTH member, and each MOUTH member is below every EYE member,
/// so sorting the seven values returns them in declaration order.
/// </summary>
public class AeCAPELLA_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCAPELLA_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Member names repeat across classes, so nameof(AeCAPH_COM_BTL_ATTACK_FACE.EYE1) gives "EYE1",
/// exactly as the same member of any other class here does; only the type name differs.
/// </summary>
public class AeCAPH_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCAPH_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// For the CASTOR pair, AeCASTOR_COM_BTL_DAMAGE_FACE.EYE2 - AeCASTOR_COM_BTL_DAMAGE_FACE.MOUTH2 is
/// 5 - 2 = 3, the same fixed gap found in every class here.
/// </summary>
public class AeCASTOR_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCASTOR_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCELAENO_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCELAENO_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Because the class and its const members are public, the CERES values are readable from any
/// assembly that references this one.
/// </summary>
public class AeCERES_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCERES_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// A switch over these values with cases for all seven members, 0 to 6, leaves only the default
/// branch for any other int, such as -1 or 7.
/// </summary>
public class AeCHARIOT_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeCHARIOT_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Within a class the member numbers are unique, so mapping a value back to a name, such as 4 to
/// EYE1, has exactly one answer per class.
/// </summary>
public class AeDEATH_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDEATH_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Comparing against the DEIMOS constants with == compares ints, so
/// AeDEIMOS_COM_BTL_ATTACK_FACE.BASE == 0 is a constant true that the compiler can evaluate.
/// </summary>
public class AeDEIMOS_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDEIMOS_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The number of MOUTH members is MOUTH3 - MOUTH1 + 1 = 3 - 1 + 1 = 3, the same as the number of
/// EYE members, 6 - 4 + 1 = 3.
/// </summary>
public class AeDENEBOLA_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDENEBOLA_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The FAM pair mirrors the plain DENEBOLA pair above, so AeDENEBOLA_FAM_COM_BTL_DAMAGE_FACE.EYE1
/// and AeDENEBOLA_COM_BTL_DAMAGE_FACE.EYE1 are both 4.
/// </summary>
public class AeDENEBOLA_FAM_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDENEBOLA_FAM_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Although DENEB and DENEBOLA share a prefix, their classes are separate types that match only in
/// the numbers they hold.
/// </summary>
public class AeDENEB_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDENEB_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Since each member is a separate literal, adding or removing a member does not renumber the rest;
/// EYE3 stays 6 unless its own line changes.
/// </summary>
public class AeDEVIL_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDEVIL_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The DE_ATTACK, DE_SEACH, DE_SNIPE and DE_TANK pairs that follow each keep the seven-member
/// layout, with the same values 0 to 6.
/// </summary>
public class AeDE_ATTACK_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDE_ATTACK_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// AeDE_SEACH_COM_BTL_ATTACK_FACE.MOUTH3 and AeDE_SEACH_COM_BTL_DAMAGE_FACE.MOUTH3 are both 3, so
/// swapping one class name for the other in an expression leaves its value unchanged.
/// </summary>
public class AeDE_SEACH_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDE_SEACH_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// No value is negative; the smallest is BASE at 0, so v &gt;= 0 &amp;&amp; v &lt;= 6 covers the
/// full set for DE_SNIPE, as it does for every class here.
/// </summary>
public class AeDE_SNIPE_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDE_SNIPE_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// DE_TANK's EYE1 + 2 evaluates to 6, which equals EYE3, because the EYE values run consecutively
/// from 4.
/// </summary>
public class AeDE_TANK_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDE_TANK_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Passing AeDIPHDA_COM_BTL_ATTACK_FACE.EYE2 to an int parameter hands over 5; the callee sees only
/// the number, not the class or member name.
/// </summary>
public class AeDIPHDA_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeDIPHDA_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// EYE3 minus BASE is 6 - 0 = 6, the full span of values in each ELECTRA class.
/// </summary>
public class AeELECTRA_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeELECTRA_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Because the values are consecutive, stepping up one from MOUTH3 gives EYE1 (3 + 1 = 4), while
/// stepping up one from EYE3 gives 7, which names no member in the ELNATH classes.
/// </summary>
public class AeELNATH_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeELNATH_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Reading AeELTANIN_COM_BTL_ATTACK_FACE.BASE involves no field access at run time, since the
/// compiler substitutes the literal 0 at each use.
/// </summary>
public class AeELTANIN_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeELTANIN_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// These members can feed other constant expressions; const int x =
/// AeEMPEROR_COM_BTL_ATTACK_FACE.EYE3 * 2; compiles and yields 12.
/// </summary>
public class AeEMPEROR_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeEMPEROR_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The EMPRESS and EMPEROR classes hold the same numbers, so a value of 5 read from either one
/// equals EYE2 in both.
/// </summary>
public class AeEMPRESS_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeEMPRESS_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// Because MOUTH and EYE share one numbering, a value of 2 from the ENCKE classes equals MOUTH2 and
/// never an EYE member; the two groups do not overlap.
/// </summary>
public class AeENCKE_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
public class AeENCKE_COM_BTL_DAMAGE_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
/// <summary>
/// The ENIF ATTACK_FACE class keeps the same seven members as every other class here, with EYE3 at
/// 6 as the highest value.
/// </summary>
public class AeENIF_COM_BTL_ATTACK_FACE
{
    public const int BASE = 0x00;
    public const int MOUTH1 = 0x01;
    public const int MOUTH2 = 0x02;
    public const int MOUTH3 = 0x03;
    public const int EYE1 = 0x04;
    public const int EYE2 = 0x05;
    public const int EYE3 = 0x06;
}
