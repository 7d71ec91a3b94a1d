// Stand-in for the SocialWorker share plug-in: the share sheet is not rebuilt; it logs the message and
// the image path and answers Success when the image file exists, else Error.
using System;
using System.IO;
using UnityEngine;

namespace SWorker {
	public static class SocialWorker {
		public static void CreateChooser(string message, string imagePath, Action<SocialWorkerResult> onResult) {
			Debug.Log("[Share] " + message + " (image: " + imagePath + ")");
			onResult(File.Exists(imagePath) ? SocialWorkerResult.Success : SocialWorkerResult.Error);
		}
	}
}
