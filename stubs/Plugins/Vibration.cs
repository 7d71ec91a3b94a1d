// Stand-in for the Vibration plug-in: hands the vibration on to Handheld.Vibrate (the length is not kept).
using UnityEngine;

public static class Vibration {
	public static void Vibrate(long milliseconds) {
		Handheld.Vibrate();
	}
}
