/*
 * Declares twelve consecutive named integer constants, 0 through 11, in three numbered groups that
 * each count down.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeConnection
{
	/// <summary>
	/// BASE and DOT each count down from 3 to 1, covering 0 to 2 and 3 to 5.
	/// </summary>
	public const int BASE3 = 0;
	public const int BASE2 = 1;
	public const int BASE1 = 2;
	public const int DOT3 = 3;
	public const int DOT2 = 4;
	public const int DOT1 = 5;
	public const int FONT = 6;
	public const int CIRCLE = 7;
	/// <summary>
	/// ADDn equals 12 minus n, so ADD4 is 8 and ADD1 is 11.
	/// </summary>
	public const int ADD4 = 8;
	public const int ADD3 = 9;
	public const int ADD2 = 10;
	public const int ADD1 = 11;
}
