//報酬の種類

public enum REWORD
{
	/// <summary>
	/// The trailing numbers give each kind's value, counting from 0 after NONE = -1; A is
	/// hexadecimal for 10.
	/// </summary>
	NONE = -1,

	REWARD_GIRL,//	0	ガール
	REWARD_GGEAR,//	1	ジーギアボックス
	REWARD_ITEM,//2	アイテム	
	REWARD_MATERIAL,//3	強化素材
	REWARD_FOOD,//4	食材
	REWARD_STAR,//5	スター	
	REWARD_WEAPON,//6	武器	
	REWARD_CREDIT,//7	クレジット
	REWARD_SPECIAL,//	8	特別報酬
	REWARD_RESOURCE,//	9	資源報酬	
	REWARD_EXP,//	A	経験値報酬
	LENGTH
};
