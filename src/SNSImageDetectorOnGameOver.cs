/*
 * Game-over variant: takes a fresh capture with HideLayer under the same file name that GameLayer
 * uses, then reports that path.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class SNSImageDetectorOnGameOver : SNSImageDetector
{
    public override IEnumerator CreateImage(System.Action<string> result) {
        yield return StartCoroutine(GameUtility.TakeScreenshot(GameConstants.GAMEOVER_CAPTURE_FILE_NAME, HideLayer));
        result(Path.Combine(Application.persistentDataPath, GameConstants.GAMEOVER_CAPTURE_FILE_NAME));
    }
}
