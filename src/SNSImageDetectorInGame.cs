/*
 * In-game variant: captures to the in-game file and reports that file's path under
 * persistentDataPath once the capture completes.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class SNSImageDetectorInGame : SNSImageDetector
{
    public override IEnumerator CreateImage(System.Action<string> result) {
        yield return StartCoroutine(GameUtility.TakeScreenshot(GameConstants.IN_GAME_CAPTURE_FILE_NAME, HideLayer));
        result(Path.Combine(Application.persistentDataPath, GameConstants.IN_GAME_CAPTURE_FILE_NAME));
    }
}
