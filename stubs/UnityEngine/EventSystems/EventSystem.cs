// Stand-in for the game engine's event system (UnityEngine.EventSystems): the UI behaviour base and the
// EventSystem component, which the code only finds and enables or disables.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour { }
}
