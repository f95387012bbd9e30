
/////////////////////////////////////////////////////////////
// AeSTAR_BTL
/////////////////////////////////////////////////////////////
public class AeSTAR_BTL_DAMAGE_FACE
{
	/// <summary>
	/// IN, LOOP and OUT form one range, 0 to 2, apart from the BASE to EYE1 range below even though
	/// the values overlap: IN and BASE are both 0, so a bare number does not tell which range it
	/// came from, and only the calling code decides.
	/// </summary>
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;

	/// <summary>
	/// BASE through EYE1 run without gaps from 0 to 6, seven entries, and the numbered parts count
	/// down as the value rises: MOUTH n is 4 minus n and EYE n is 7 minus n, so MOUTH3 is 1 and
	/// EYE1 is 6.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}


/////////////////////////////////////////////////////////////
// AeSTRATEGIST_BTL
/////////////////////////////////////////////////////////////
public class AeSTRATEGIST_BTL_ATTACK_FACE
{
	/// <summary>
	/// These entries are public const, so the compiler copies their values into every place that
	/// reads them; a changed value takes effect only in code that is compiled again against it.
	/// </summary>
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;

	/// <summary>
	/// This attack layout matches AeSTAR_BTL_DAMAGE_FACE value for value, and every attack holder
	/// in this file keeps this mouth-first order, from MOUTH3 at 1 to EYE1 at 6.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/// <summary>
/// The attack and damage holders of one prefix are separate classes that the compiler does not
/// link, so keeping their values in step is left to whoever edits them.
/// </summary>
public class AeSTRATEGIST_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;

	/// <summary>
	/// These part values equal those in AeSTRATEGIST_BTL_ATTACK_FACE, so for this prefix one number
	/// names the same part in both sets without any mapping.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeSTRENGTH_BTL
/////////////////////////////////////////////////////////////
public class AeSTRENGTH_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// The order of declaration does not matter to the compiler, only the number: moving these
	/// lines changes nothing, but changing a value sends every caller that uses the name to a
	/// different entry.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeSTRENGTH_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// A range check for this set is 0 to 6 inclusive; any value below 0 or above 6 matches no name
	/// in this holder.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeSUN_BTL
/////////////////////////////////////////////////////////////
public class AeSUN_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// EYE3 at 4 comes straight after MOUTH1 at 3, so the mouth entries fill 1 to 3 and the eye
	/// entries 4 to 6, and a value from 4 to 6 always names an eye entry in this layout.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeSUN_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTEMPERANCE_BTL
/////////////////////////////////////////////////////////////
public class AeTEMPERANCE_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTEMPERANCE_BTL_DAMAGE_FACE
{
	/// <summary>
	/// The phase values are the same in every holder in this file, so a phase number compared with
	/// any holder's IN, LOOP or OUT gives the same answer.
	/// </summary>
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTERRA_BTL
/////////////////////////////////////////////////////////////
public class AeTERRA_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTERRA_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	/// <summary>
	/// In this damage holder the eye entries come first, with EYE n equal to 4 minus n: EYE3 is 1
	/// and EYE1 is 3, while AeTERRA_BTL_ATTACK_FACE gives EYE3 as 4. A raw attack-set number such
	/// as 4 lands on MOUTH3 here, so code that moves between the two sets has to go by name.
	/// </summary>
	public const int EYE3 = 1;
	public const int EYE2 = 2;
	public const int EYE1 = 3;
	/// <summary>
	/// MOUTH n is 7 minus n here, so MOUTH1 is 6 against 3 in the attack holder; BASE at 0 is the
	/// only part value the two Terra layouts share.
	/// </summary>
	public const int MOUTH3 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTERRA_KAI_BTL
/////////////////////////////////////////////////////////////
public class AeTERRA_KAI_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// The Kai attack holder keeps the mouth-first order, matching AeTERRA_BTL_ATTACK_FACE rather
	/// than the Kai damage holder below.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTERRA_KAI_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	/// <summary>
	/// As in AeTERRA_BTL_DAMAGE_FACE, EYE3 to EYE1 take 1 to 3; the two Terra damage holders are
	/// the only ones in this file with eyes first.
	/// </summary>
	public const int EYE3 = 1;
	public const int EYE2 = 2;
	public const int EYE1 = 3;
	/// <summary>
	/// Going from the Kai attack set to this one, each mouth value gains 3 and each eye value loses
	/// 3: MOUTH2 goes from 2 to 5 and EYE2 from 5 to 2.
	/// </summary>
	public const int MOUTH3 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTHESUN_BTL
/////////////////////////////////////////////////////////////
public class AeTHESUN_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTHESUN_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// Mouth-first order resumes here after the two Terra damage holders, with MOUTH3 at 1 and EYE3
	/// at 4.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTITANIA_BTL
/////////////////////////////////////////////////////////////
public class AeTITANIA_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// Titania attack and damage parts agree value for value, as they do for every prefix with both
	/// holders except Terra and Terra Kai.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTITANIA_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTOWER_BTL
/////////////////////////////////////////////////////////////
public class AeTOWER_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// LOOP at 1 lies between IN and OUT, so adding 1 steps IN, LOOP, OUT, and OUT plus 1, which is
	/// 3, leaves the range.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTOWER_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeTSIH_BTL
/////////////////////////////////////////////////////////////
public class AeTSIH_BTL_ATTACK_FACE
{
	/// <summary>
	/// The holder has only constants, so its values are read through the class name, and an
	/// instance of it carries nothing.
	/// </summary>
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeTSIH_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeURANUS_BTL
/////////////////////////////////////////////////////////////
public class AeURANUS_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeURANUS_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// EYE2 at 5 sits between EYE3 at 4 and EYE1 at 6, so the eye entries count down by name as the
	/// value rises, the same way as the mouth entries at 1 to 3.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeVEGA_BTL
/////////////////////////////////////////////////////////////
public class AeVEGA_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeVEGA_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeVEGA_KAI_BTL
/////////////////////////////////////////////////////////////
public class AeVEGA_KAI_BTL_ATTACK_FACE
{
	/// <summary>
	/// The Vega Kai holders repeat the plain Vega values exactly, in both the attack set and the
	/// damage set.
	/// </summary>
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeVEGA_KAI_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeVENUS_BTL
/////////////////////////////////////////////////////////////
public class AeVENUS_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeVENUS_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeWHEELOFFORTUNE_BTL
/////////////////////////////////////////////////////////////
public class AeWHEELOFFORTUNE_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeWHEELOFFORTUNE_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
/////////////////////////////////////////////////////////////
// AeWORLD_BTL
/////////////////////////////////////////////////////////////
public class AeWORLD_BTL_ATTACK_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
public class AeWORLD_BTL_DAMAGE_FACE
{
	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;
	
	/// <summary>
	/// EYE1 at 6 is the largest part value any holder in this file uses.
	/// </summary>
	public const int BASE = 0;
	public const int MOUTH3 = 1;
	public const int MOUTH2 = 2;
	public const int MOUTH1 = 3;
	public const int EYE3 = 4;
	public const int EYE2 = 5;
	public const int EYE1 = 6;
}
