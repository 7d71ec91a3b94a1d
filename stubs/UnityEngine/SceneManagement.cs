// Stand-in for part of the Unity engine: the UnityEngine.SceneManagement namespace, which the game only
// names in a using.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
	}
}
