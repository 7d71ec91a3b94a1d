// Stand-in for part of the Unity engine: Application (an Android phone), Screen, SystemInfo, Handheld
// and Debug (everything goes to Console.Out).
using System;
using System.IO;

namespace UnityEngine {
	public enum RuntimePlatform {
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum SystemLanguage {
		English = 10,
		Japanese = 22,
	}

	public static class Application {
		// Set by the host.
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent-data");

		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static bool isMobilePlatform {
			get { return true; }
		}

		public static SystemLanguage systemLanguage {
			get { return SystemLanguage.Japanese; }
		}

		public static int targetFrameRate { get; set; } = -1;

		public static bool isShowingSplashScreen {
			get { return false; }
		}

		/// <summary>
		/// Only prints the URL, unlike Unity, which opens it with the device's browser or app.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("[OpenURL] " + url);
		}

		/// <summary>
		/// Only prints, unlike Unity, where the player shuts down; the host keeps running.
		/// </summary>
		public static void Quit() {
			Console.WriteLine("[Quit]");
		}
	}

	// The stand-in phone's screen, in pixels.
	public static class Screen {
		public static int width {
			get { return 1080; }
		}

		public static int height {
			get { return 1920; }
		}
	}

	public static class SystemInfo {
		public static string deviceModel {
			get { return "Stand-in Phone"; }
		}

		public static string operatingSystem {
			get { return "Android OS 10 / API-29"; }
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Console.WriteLine("[Vibrate]");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogFormat(string format, params object[] args) {
			Console.WriteLine(format, args);
		}

		public static void LogWarning(object message) {
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}
}
