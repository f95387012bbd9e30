//ガチャショップアイテムタイプ
public enum SHOPITEM_TYPE
{
	/// <summary>
	/// These names repeat some REWORD names but are a separate list with different values.
	/// </summary>
	NONE = -1,

	REWARD_ITEM,//消耗品,
	REWARD_RESOURCE,//資源,
	REWARD_TICKET,//チケット,
	LENGTH

};
