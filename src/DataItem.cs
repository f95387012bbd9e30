/*
 * Value record of one item's texts, price, icon and SHOPITEM_TYPE category.
 */
using UnityEngine;

public struct DataItem
{
	public string			ID;
	public string			Name;
	public string			Text;
	public int				Price;
	public string			Icon;
	public string			CountText;
	public SHOPITEM_TYPE	Variety;
}
