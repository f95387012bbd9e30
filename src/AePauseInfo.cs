/*
 * Holds two overlapping sets of int constants: IN, LOOP and OUT take 0 to 2, and BLACK through
 * WITHDRAWBTNAREA take 0 to 12.
 */
using UnityEngine;

public class AePauseInfo {

	public const int IN = 0;
	public const int LOOP = 1;
	public const int OUT = 2;

	/// <summary>
	/// Numbering restarts here, so BLACK has the same value as IN and BTNBLUE3 the same as OUT.
	/// </summary>
	public const int BLACK = 0;
	public const int PAUSELINFOWIN = 1;
	public const int BTNBLUE3 = 2;
	public const int BTNBLUE2 = 3;
	public const int BTNBLUE1 = 4;
	public const int BTNRED3 = 5;
	public const int BTNRED2 = 6;
	public const int BTNRED1 = 7;
	public const int CANCELBTNTEXT = 8;
	public const int WITHDRAWLBTNTEXT = 9;
	public const int PAUSETEXT = 10;
	public const int CANCELBTNAREA = 11;
	public const int WITHDRAWBTNAREA = 12;
}
