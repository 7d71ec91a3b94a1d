// Stand-in for part of the Unity engine: the UI event system, which only has to be there (and active)
// for the host to pass clicks on.
using System.Linq;

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
		// The first enabled EventSystem on an active GameObject; null when there is none.
		public static EventSystem current {
			get { return ActiveComponents.Of<EventSystem>().FirstOrDefault(e => e.enabled); }
		}
	}
}
