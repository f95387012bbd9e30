/*
 * Value record of one stamp count with its reward, credit and ticket amounts.
 */
using UnityEngine;

public struct DataLoginBonus
{
	public int		StampNum;
	public string	Reward;
	public int		Credit;
	public int		Ticket;
}
