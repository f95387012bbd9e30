/// <summary>
/// Enumerates seven event object kinds from START at 0; LENGTH is 7 and NONE is -1.
/// </summary>
public enum EVENT_OBJECT {
	NONE = -1,
	START,
	ENEMY,
	RESOURCES,
	MATERIAL,
	ITEM,
	BOSS,
	BIGBOSS,
	LENGTH
}
