/*
 * Handles one result screen's animation callbacks. At animation start it hides every ad view. When
 * the animation finishes, a coroutine waits, shows an interstitial ad if enabled and raises
 * onShow. The ad views are shown once, in the first LateUpdate after the animation finishes while
 * no dialog is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultScreen : MonoBehaviour
{

    public bool showInterstitialAd;
    public List<ViewAdRenderer> adRenderer;
    bool isAnimationFinished;
    bool isAdShow;

    /// <summary>
    /// Starts with an empty handler so it can be raised without a null check.
    /// </summary>
    public event System.Action onShow = () => { };

    public void OnAnimationStart()
    {
        // Resetting both flags lets the ad views be shown again after each replay of the
        // animation.
        isAdShow = false;
        isAnimationFinished = false;

        GameUtility.ManipulateListedObjects(adRenderer, (ViewAdRenderer ad) => {
            ad.SetVisibility(false);
        });
    }

    public void OnAnimationFinished()
    {
        isAnimationFinished = true;
        StartCoroutine(WaitInterstitial());
    }

    void LateUpdate()
    {
        if (isAnimationFinished && !Manager<DialogManager>.Instance.IsDialogOpened && !isAdShow)
        {
            isAdShow = true;

            GameUtility.ManipulateListedObjects(adRenderer, (ViewAdRenderer ad) => {
                ad.SetVisibility(true);
                ad.ApplyFrameSetter();
            });
        }
    }

    IEnumerator WaitInterstitial()
    {
        // Random.Range with int arguments excludes the maximum, so the wait is 0 or 1 second.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 2));
        if (showInterstitialAd)
        {
            AdUtility.ShowInterstitialAd("INTERSTITIAL");
        }
        onShow();
    }
}
