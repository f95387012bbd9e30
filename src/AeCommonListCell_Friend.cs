/*
 * Declares three named integer constants holding the consecutive values 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListCell_Friend
{
	public const int ATTACKTYPE_GIRLSFRAME = 0;
	public const int GIRLSICON = 1;
	public const int ATTACKTYPE_ICON = 2;
}
