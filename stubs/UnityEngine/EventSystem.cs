// Stand-in for part of the Unity engine: the UI event system, which only has to be there (and active)
// for the host to pass clicks on.
namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
	}
}
