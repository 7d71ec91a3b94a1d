/*
 * Shares through the SocialWorker chooser. The image detector first produces the screenshot path,
 * the text creator then fills the template, and the chooser opens with both. A non-success result
 * shows a single-button error dialog.
 */
using UnityEngine;
using System.Collections;
using SWorker;

public class SNSTwitterPost : SNSPost
{
    public override void Post()
    {
        StartCoroutine(PostImpl());
    }

    IEnumerator PostImpl()
    {
        var imgPath = string.Empty;
        // The lambda stores the path, and the detectors call it after capturing, so imgPath is set
        // when this yield returns.
        yield return StartCoroutine(imageDetector.CreateImage((string path) => {
            imgPath = path;
        }));

        // Input is off only around text creation and the CreateChooser call. It comes back on
        // right after CreateChooser returns, not when its callback runs.
        Manager<InputManager>.Instance.IsReceiveInput = false;
        var txt = textCreator.Create(text);

        SWorker.SocialWorker.CreateChooser(txt, imgPath, (SocialWorkerResult result) =>
        {
            if (result != SocialWorkerResult.Success)
            {
                Manager<DialogManager>.Instance.ShowCommonDialog(() => { }, null)
                    .SetContents(
                    "エラー",
                    "予期せぬエラーが発生しました。\nお手数ですがアプリ内、設定項目にございます\nお問い合わせよりご連絡ください。",
                    "OK", "NO");
            }
        });

        Manager<InputManager>.Instance.IsReceiveInput = true;
    }
}
