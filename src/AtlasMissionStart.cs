/*
 * Names three integer constants, 0 to 2, in sorted name order.
 */
using UnityEngine;

public class AtlasMissionStart
{
	public const int BLACKBACK					= 0;
	public const int CIRCLE01					= 1;
	public const int CIRCLE02					= 2;
}
