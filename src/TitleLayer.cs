/*
 * Title screen. Entering it disables the ranking button and switches from the play audio to the
 * title audio. Each frame, it re-checks ranking authentication until the button can be enabled.
 * Leaving it swaps the audio back. The button handlers start the game flow, open the option, help
 * or notice dialogs, or show the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleLayer : Layer
{
    [SerializeField]
    Button rankingButton;

    [SerializeField]
    AudioElement TitleAudio;
    [SerializeField]
    AudioElement PlayAudio;

    public LayerType nextLayer = LayerType.Menu;

    protected override void Update()
    {
        base.Update();
        // Polling stops once the button is enabled.
        if (!rankingButton.enabled)
        {
            rankingButton.enabled = RankingUtility.CheckAuthFinish();
        }
    }

    public override void OnLayerEnable()
    {
        base.OnLayerEnable();
        // Disabled on every entry, so authentication is checked again each time the title is
        // shown.
        rankingButton.enabled = false;
        TitleAudio.Play();
        PlayAudio.Stop();
    }

    public override void OnLayerDisable()
    {
        TitleAudio.Stop();
        PlayAudio.Play();
    }

    public void OnPressStart()
    {
        Manager<LayerManager>.Instance.TransitionLayer(nextLayer);
    }

    public void OpenOption()
    {
        Manager<DialogManager>.Instance.ShowOptionDialog();
    }

    public void OpenHelp()
    {
        Manager<DialogManager>.Instance.ShowHelpDialog();
    }

    public void OpenNotice()
    {
        Manager<DialogManager>.Instance.ShowWebViewDialog(string.Empty);
    }

    public void OpenRanking() {
        RankingUtility.ShowLeaderboardUI(null);
    }

    public override LayerType GetLayerType()
    {
        return LayerType.Title;
    }
}
