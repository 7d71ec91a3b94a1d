/*
 * Shows Endless mode's remaining time as a fill gauge. On enable it animates in; StartCount starts
 * draining NowAmount on each running frame. At zero the emergency background fades out and
 * onFinished fires once. NowAmount is in seconds, and GameController raises or lowers it directly
 * for bonuses and penalties.
 */
using UnityEngine;
using UnityEngine.UI;
using jp.co.ralrora;
using jp.co.ralrora.unity;

public class Gauge : MonoBehaviour
{
    public Image GaugeImage;
    public Image EmergencyBackground;
    public Animator Anim;
    public float NowAmount;
    private bool animationRunning = true, countRunning;
    private float minAmount = 0.005f;
    /// <summary>
    /// Starts with an empty handler so invoking it without subscribers works.
    /// </summary>
    public event System.Action onFinished = (() => {return;});

    private void _ValueTo(float amount)
    {
        GaugeImage.fillAmount = amount;
    }

    private void _BackgroundFadeTo(float a)
    {
        EmergencyBackground.color = new Color(1f, 1f, 1f, a);
    }

    private void OnEnable()
    {
        GaugeImage.enabled = Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless;
        EmergencyBackground.enabled = Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless;

        if (Manager<GameManager>.Instance.Mode != GameManager.ModeEnum.Endless) {
            return;
        }

        iTween.Stop(gameObject);
        GaugeImage.color = new Color32(255, 255, 255, 255);
        EmergencyBackground.color = new Color(1f, 1f, 1f, 0f);
        animationRunning = true;
        countRunning = false;
        // Full allotted time on every enable, including after a continue.
        NowAmount = GameController.Instance.AllottedTime;
        GaugeImage.fillAmount = 0f;
        // iTween calls _ValueTo and AnimationFinished by name.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 1,
            "time", 0.5f,
            "onupdate", "_ValueTo",
            "oncomplete", "AnimationFinished"
        ));
    }

    private void LateUpdate()
    {
        if (Manager<GameManager>.Instance.State != GameState.Running  || !countRunning) {
            return;
        }

        NowAmount -= Time.deltaTime;
        var amount = NowAmount / GameController.Instance.AllottedTime;

        if (amount <= 0.3f) {
            // Below 30% the background becomes opaque gradually: amount 0.15 gives alpha 0.5.
            EmergencyBackground.color = new Color(1f, 1f, 1f, 1f - (amount / 0.3f));
        }

        // A sliver stays visible while any time remains.
        if (NowAmount > 0f && amount < minAmount) {
            amount = minAmount;
        }
        else if (NowAmount <= 0f) {
            amount = 0f;
            animationRunning = false;
            // Clearing countRunning makes this branch and onFinished run only once.
            countRunning = false;
            iTween.Stop(gameObject);
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", 1,
                "to", 0,
                "time", 0.4f,
                "easetype", iTween.EaseType.easeOutCubic,
                "onupdate", "_BackgroundFadeTo"
            ));
            onFinished();
        }

        Anim.SetFloat("Amount", amount);
        GaugeImage.fillAmount = amount;
    }

    public void AnimationFinished()
    {
        animationRunning = false;
        GaugeImage.fillAmount = 1f;
    }

    public void StartCount()
    {
        if (animationRunning) {
            animationRunning = false;
            iTween.Stop(gameObject);
        }
        countRunning = true;
    }

    public void StopCount()
    {
        countRunning = false;
    }
}
