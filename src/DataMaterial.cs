/*
 * Value record of a material with its RANK, four ReCost amounts and a sort key.
 */
using UnityEngine;

public struct DataMaterial
{
	public string	ID;
	public string	Name;
	public string	Explain;
	public RANK		Rank;
	public int		ReCostG;
	public int		ReCostR;
	public int		ReCostN;
	public int		ReCostP;
	public int		SortId;
}
