// Stand-in for part of the Unity engine: Time, game time as EngineLoop.Step advances it.
namespace UnityEngine {
	public static class Time {
		// Kept as a double so that long runs do not lose precision.
		internal static double now;

		public static float time {
			get { return (float)now; }
		}

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}
}
