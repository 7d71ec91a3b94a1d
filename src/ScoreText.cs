// ScoreText: a label showing ScoreManager's score (the sample game's score on its game screen),
// kept up to date as a score observer.
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ScoreText : MonoBehaviour, IScoreObserver
{
    void Awake()
    {
        Manager<ScoreManager>.Instance.RegisterEventListener(this);
    }

    public void OnScoreChanged(long score)
    {
        GetComponent<Text>().text = score.ToString();
    }

    public void OnScoreReset()
    {
        GetComponent<Text>().text = "0";
    }
}
