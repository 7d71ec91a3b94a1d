/*
 * Accumulates running seconds in Tick while counting is on, and splits them into minutes, seconds
 * and hundredths for display and scoring. Time stops whenever the game is not Running, and
 * GameController adds penalties to Tick directly.
 */
using UnityEngine;
using jp.co.ralrora.unity;

public class TimeCounter : MonoBehaviour
{
    [HideInInspector]
    public float Tick;
    private bool countable;

    public bool AutoStart = true;


    /* Min {{{ */
    public int Min
    {
        get {
            return (int)Tick / 60;
        }
    }
    /* }}} */

    /* Sec {{{ */
    public int Sec
    {
        get {
            return (int)Tick % 60;
        }
    }
    /* }}} */

    /* MSec {{{ */
    public int MSec
    {
        get {
            // Fraction of a second in hundredths: Tick 75.43 gives 43.
            return (int)(Tick % 1 * 100f);
        }
    }
    /* }}} */

    private void OnEnable() { _StartAction(); }

    /* Update() {{{ */
    private void Update()
    {
        if (!countable || Manager<GameManager>.Instance.State != GameState.Running) {
            return;
        }

        Tick += Time.deltaTime;
    }
    /* }}} */

    /* StartCount() {{{ */
    public void StartCount()
    {
        Tick = 0f;
        countable = true;
    }
    /* }}} */

    /* StopCount() {{{ */
    public void StopCount()
    {
        countable = false;
    }
    /* }}} */

    /* GetTime() {{{ */
    public string GetTime()
    {
        return string.Format("{0:00}:{1:00}:{2:00}", Min, Sec, MSec);
    }
    /* }}} */

    /* GetMilliSec() {{{ */
    public int GetMilliSec()
    {
        // Tick 75.43 gives 60000 + 15000 + 430 = 75430, so the result has ten-millisecond steps.
        return Min * 60000 + Sec * 1000 + MSec * 10;
    }
    /* }}} */

    /* _StartAction() {{{ */
    private void _StartAction()
    {
        Tick = 0f;
        // With AutoStart off, counting waits for StartCount.
        countable = AutoStart;
    }
    /* }}} */
}
