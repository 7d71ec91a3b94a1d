/*
 * Clear-share text: the common placeholders plus the current stage label, the clear time and the
 * score.
 */
using UnityEngine;

public class SNSTextCreatorOnClear : SNSTextCreator
{

    public override string Create(string text)
    {
        text = base.Create(text);
        // Example: 1 minute, 5 seconds and 347 ms becomes "1分5秒34"; 47 ms becomes "04".
        var data = GameUtility.GetLimimtedTimeData(Manager<GameManager>.Instance.timer.CurrnetTimeData);

        var ms = data.milliSeconds.ToString("000");
        // Minutes and seconds are printed unpadded, and milliseconds are truncated rather than
        // rounded to two digits.
        var time = string.Format("{0}分{1}秒{2}",data.minite, data.seconds, ms.Substring(0, Mathf.Min(2, ms.Length)));
        
        text = text.Replace("${STAGE}", Manager<StageManager>.Instance.CurrentStage.label);
        text = text.Replace("${TIME}", time);
        text = text.Replace("${SCORE}", Manager<ScoreManager>.Instance.Score.ToString());
        return text;
    }
}
