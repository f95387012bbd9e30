/*
 * Seven int constants from 0 to 6: base first, then eyes 1-3, mouths 1-3.
 */
using UnityEngine;

public class AtlasGirlsCutInBLSAIPH_BTL_ATTACK_FACE
{
	public const int BASE	= 0;
	public const int EYE1	= 1;
	public const int EYE2	= 2;
	public const int EYE3	= 3;
	public const int MOUTH1	= 4;
	public const int MOUTH2	= 5;
	public const int MOUTH3	= 6;
}
