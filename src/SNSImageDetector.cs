/*
 * Captures the screen to the title capture file, passing HideLayer to the capture. It then reports
 * that file's full path under persistentDataPath.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class SNSImageDetector : MonoBehaviour
{

    public GameObject HideLayer;

    /// <summary>
    /// The callback runs only after the capture coroutine has finished.
    /// </summary>
    public virtual IEnumerator CreateImage(System.Action<string> result) {
        yield return StartCoroutine(GameUtility.TakeScreenshot(GameConstants.TITLE_CAPTURE_FILE_NAME, HideLayer));
        result(Path.Combine(Application.persistentDataPath, GameConstants.TITLE_CAPTURE_FILE_NAME));
    }
}
