/*
 * Clear variant: takes no new capture and reports the path of the clear screenshot that GameLayer
 * saved before showing the result screen.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class SNSImageDetectorOnClear : SNSImageDetector
{
    public override IEnumerator CreateImage(System.Action<string> result) {
        //画像は一つ前に生成したものを利用するため何もしない
        yield return null;
        result(Path.Combine(Application.persistentDataPath, GameConstants.CLEARED_CAPTURE_FILE_NAME));
    }
}
