/*
 * Constants 0 to 6 index a base, then eyes 1 to 3 and mouths 1 to 3.
 */
using UnityEngine;

public class AtlasGirlsCutInBLSARGAS_KAI_BTL_DAMAGE_FACE
{
	public const int BASE	= 0;
	public const int EYE1	= 1;
	public const int EYE2	= 2;
	public const int EYE3	= 3;
	public const int MOUTH1	= 4;
	public const int MOUTH2	= 5;
	public const int MOUTH3	= 6;
}
