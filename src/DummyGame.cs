/*
 * Runs a rock-paper-scissors round against a random hand. Enabling the component plays the start
 * sound and then the music. A press compares the two hands, shows a result dialog and sets the
 * score. For a win or a loss, the dialog's callback ends the audio and reports a clear or a game
 * over to the game manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jp.co.ralrora.unity;

public class DummyGame : MonoBehaviour {

    public const int GUU = 0;
    public const int CHOKI = 1;
    public const int PAH = 2;

    public AudioElement bgm;
    public AudioElement startSE;
    public AudioElement endSE;

    void OnEnable()
    {
        StartCoroutine(PlayStartSound());
    }

    IEnumerator PlayStartSound()
    {
        endSE.AudioSource.Stop();
        startSE.AudioSource.Play();
        // Polls once per frame until the start sound ends; once OnEnd has stopped this coroutine,
        // the music does not start.
        while (!startSE.IsFinished) {
            yield return null;
        }
        bgm.AudioSource.Play();
    }	

    /// <summary>
    /// hand should be GUU, CHOKI or PAH. Any other value matches no winning case and counts as a
    /// loss.
    /// </summary>
    public void OnPress(int hand) {
        Battle(hand);    
    }

    void Battle(int hand) {
        int enemyhand = GetEnemyhand();
        bool win = false;
        // A draw sets no score, and its dialog callback ends nothing.
        if (hand == enemyhand) {
            Debug.Log("DRAW");
            Manager<DialogManager>.Instance.ShowCommonDialog(() => { }).SetContents("Please Retry", "DRAW", "OK", "NO"); 
            return;
        } else {
            // For example, CHOKI (1) against PAH (2) wins, while PAH against CHOKI matches no case
            // and loses.
            if (hand == GUU && enemyhand == CHOKI) {
                win = true;
            } else if (hand == CHOKI && enemyhand == PAH) {
                win = true;
            } else if (hand == PAH && enemyhand == GUU) {
                win = true;
            }
        }

        if (win) {
            Debug.Log("YOU WIN");
            Manager<DialogManager>.Instance.ShowCommonDialog(() => {
                OnEnd();
                Manager<GameManager>.Instance.GameClear();
            }).SetContents("Result", "YOU WIN!!", "OK", "NO");
            // The score is set right after the dialog opens, not in its callback.
            Manager<ScoreManager>.Instance.Score = 100;
        } else {
            Debug.Log("YOU LOSE");
            Manager<DialogManager>.Instance.ShowCommonDialog(() => {
                OnEnd();
                Manager<GameManager>.Instance.GameOver();
            }).SetContents("Result", "YOU LOSE...", "OK", "NO");
            Manager<ScoreManager>.Instance.Score = 20;
        }
    }

    int GetEnemyhand() {
        // The int maximum is exclusive, so PAH + 1 yields 0, 1 or 2.
        return Random.Range(GUU, PAH + 1);
    }

    void OnEnd()
    {
        StopAllCoroutines();
        startSE.AudioSource.Stop();
        bgm.AudioSource.Stop();
        endSE.AudioSource.Play();
    }


}
