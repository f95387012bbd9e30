/*
 * Enumerates battle-event script labels; MAX_LABEL is its only member, so it equals 0.
 */
namespace BattleEvent
{
	public enum SCRIPT_LABEL
	{
		MAX_LABEL
	}
}
