/*
 * Names three integer constants, 0 to 2, in sorted name order; MBBTN_R1 is 1 here but 6 in
 * AtlasMessageBox.
 */
using UnityEngine;

public class AtlasMaintenance
{
	public const int MAINTENANCE				= 0;
	public const int MBBTN_R1					= 1;
	public const int MBBTN_R2					= 2;
}
