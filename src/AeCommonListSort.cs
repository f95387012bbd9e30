/*
 * Declares three named integer constants holding the consecutive values 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListSort
{
	public const int SORTFRAME = 0;
	public const int SORTTEXT = 1;
	public const int SORTBUTTON = 2;
}
