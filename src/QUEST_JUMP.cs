//クエストからのジャンプ種類選定

public enum QUEST_JUMP
{
	NONE = -1,

	/// <summary>
	/// JUMP_MISSION starts at 0 after NONE, so LENGTH equals six.
	/// </summary>
	JUMP_MISSION,
	JUMP_GIRL,
	JUMP_GG,
	JUMP_DRUFT,
	JUMP_GACHA,
	JUMP_VRMISSION,
	
	LENGTH,
};
