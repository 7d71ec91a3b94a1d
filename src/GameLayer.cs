/*
 * Game-screen layer that starts play through the game manager and reacts to the game manager's
 * events. Entering the layer starts a game. Leaving it hides the overlay screens, resumes audio
 * and quits the game. On clear or game over, a screenshot is taken with input blocked, and the
 * result screen then appears once EnableShowResultScreen allows it. Each result screen's onShow
 * feeds an occasional review request. Retry, menu and title actions can ask for confirmation
 * through a common dialog first.
 */
using UnityEngine;
using System.Collections;

public class GameLayer : Layer, IGameBehaviour
{
    [SerializeField]
    GameObject pauseScreen;
    [SerializeField]
    GameObject clearScreen;
    [SerializeField]
    GameObject gameOverScreen;
    [SerializeField]
    GameObject pauseButton;
    [SerializeField]
    GameObject tweetButton;
    /// <summary>
    /// When true, a review dialog is offered every reviewRequestInterval result screens until the
    /// save data records a review.
    /// </summary>
    [SerializeField]
    bool isRequestReview = true;
    [SerializeField]
    int reviewRequestInterval = 5;

    /// <summary>
    /// Counts result screens shown while a review is still pending; nothing here resets it.
    /// </summary>
    int reviewRequestIntervalCount;

    /// <summary>
    /// Both result screens report their display through onShow, so each one shown counts toward a
    /// review request.
    /// </summary>
    void Start()
    {
        Manager<GameManager>.Instance.RegisterEventListener(this);
        clearScreen.GetComponent<ResultScreen>().onShow += ShowReviewRequest;
        gameOverScreen.GetComponent<ResultScreen>().onShow += ShowReviewRequest;
    }

    /// <summary>
    /// A counter, not a flag. Setting true adds one and setting false subtracts one. The getter is
    /// true only while the count is zero, so ShowResultScreen keeps waiting whenever the count is
    /// non-zero.
    /// </summary>
    int enableShowResultScreenCount;
    public bool EnableShowResultScreen
    {
        get { return enableShowResultScreenCount == 0; }
        set
        {
            if (value)
            {
                enableShowResultScreenCount++;
            }
            else
            {
                enableShowResultScreenCount--;
            }
        }
    }

    /// <summary>
    /// When the app goes to the background, the game pauses, except while a movie ad is playing.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause && !MovieAdManager.Instance.nowPlaying)
        {
            OpenPauseMenu();
        }
    }

    /// <summary>
    /// Entering the layer shows the pause and tweet buttons and starts a game.
    /// </summary>
    public override void OnLayerEnable()
    {
        base.OnLayerEnable();
        pauseButton.SetActive(true);
        tweetButton.SetActive(true);
        Manager<GameManager>.Instance.GameStart();
    }

    /// <summary>
    /// Hides every overlay so that the next entry starts with none showing. It resumes audio before
    /// quitting the game.
    /// </summary>
    public override void OnLayerDisable()
    {
        base.OnLayerDisable();
        pauseScreen.SetActive(false);
        clearScreen.SetActive(false);
        gameOverScreen.SetActive(false);
        // Leaving a paused game (retry, menu, title) lets its paused sounds play on.
        Manager<AudioManager>.Instance.Resume();
        Manager<GameManager>.Instance.GameQuit();
    }

    public void OpenPauseMenu()
    {
        Manager<GameManager>.Instance.GamePause();
    }

    public void Resume()
    {
        Manager<GameManager>.Instance.GameResume();
    }

    /// <summary>
    /// Passing true shows an OK/NO dialog: OK runs the reset and NO does nothing. Passing false
    /// resets at once. GoBackMenu and GoBackTitle follow the same pattern.
    /// </summary>
    public void Reset(bool isConfirm = false)
    {
        if (!isConfirm)
        {
            Manager<GameManager>.Instance.GameReset();
            return;
        }

        Manager<DialogManager>.Instance.ShowCommonDialog(
            () => { Manager<GameManager>.Instance.GameReset(); },
            () => { }
            ).SetContents(
            "確認",
            "ゲームをリトライします。\n今の状態がリセットされますがよろしいですか?",
            "OK", "NO");
    }

    /// <summary>
    /// Starts a movie ad and subscribes the game controller's CloseAd to the ad-closed event.
    /// </summary>
    public void Continue()
    {
        MovieAdManager.Instance.ShowAd();
        MovieAdManager.Instance.onAdClosed += GameController.Instance.CloseAd;
    }

    public void GoBackMenu(bool isConfirm = false)
    {
        if (!isConfirm)
        {
            Manager<LayerManager>.Instance.TransitionLayer(LayerType.Menu);
            return;
        }
        Manager<DialogManager>.Instance.ShowCommonDialog(
            () => { Manager<LayerManager>.Instance.TransitionLayer(LayerType.Menu); },
            () => { }
            ).SetContents(
            "確認",
            "ゲームをやめて、メニュー画面へ戻ります。\nよろしいですか?",
            "OK", "NO");
    }

    public void GoBackTitle(bool isConfirm = false)
    {
        if (!isConfirm)
        {
            Manager<LayerManager>.Instance.TransitionLayer(LayerType.Title);
            return;
        }
        Manager<DialogManager>.Instance.ShowCommonDialog(
            () => { Manager<LayerManager>.Instance.TransitionLayer(LayerType.Title); },
            () => { }
            ).SetContents(
            "確認",
            "ゲームをやめて、タイトル画面へ戻ります。\nよろしいですか?",
            "OK", "NO");
    }

    /// <summary>
    /// The stage is advanced before the check. If the advance leaves every stage cleared, the clear
    /// layer is shown; otherwise the game layer is entered again.
    /// </summary>
    public void ToNextStage()
    {

        Manager<StageManager>.Instance.ToNextStage();
        if (Manager<StageManager>.Instance.IsAllStageCleared())
        {
            Manager<LayerManager>.Instance.TransitionLayer(LayerType.Clear);
        }
        else
        {
            Manager<LayerManager>.Instance.TransitionLayer(LayerType.Game);
        }

    }

    #region IGameBehaviour
    public void OnGameBehaviourStart()
    {
    }

    /// <summary>
    /// Pausing pauses audio and swaps the pause button for the pause screen; OnGameBehaviourResume
    /// reverses both.
    /// </summary>
    public void OnGameBehaviourPause()
    {
        Manager<AudioManager>.Instance.Pause();
        pauseScreen.SetActive(true);
        pauseButton.SetActive(false);
    }

    public void OnGameBehaviourResume()
    {
        Manager<AudioManager>.Instance.Resume();
        pauseScreen.SetActive(false);
        pauseButton.SetActive(true);
    }

    /// <summary>
    /// Both end states hide the in-game buttons before the result-screen sequence starts.
    /// </summary>
    public void OnGameBehaviourClear()
    {
        pauseButton.SetActive(false);
        tweetButton.SetActive(false);
        StartCoroutine(ShowResultScreen(clearScreen));
    }

    public void OnGameBehaviourGameOver()
    {
        pauseButton.SetActive(false);
        tweetButton.SetActive(false);
        StartCoroutine(ShowResultScreen(gameOverScreen));
    }

    /// <summary>
    /// The screenshot finishes before the screen is activated, so the result screen is not in the
    /// capture. After that, the method checks once per frame until EnableShowResultScreen is true,
    /// then shows the screen and fires its animation trigger.
    /// </summary>
    IEnumerator ShowResultScreen(GameObject screen)
    {
        yield return StartCoroutine(TakeScreenshot());
        while (!EnableShowResultScreen)
        {
            yield return null;
        }
        screen.SetActive(true);
        screen.GetComponent<Animator>().SetTrigger(GameConstants.RESULT_SCREEN_ANIMATION_TRIGGER);
    }

    /// <summary>
    /// Input stays off for the whole capture. The file name comes from the game state, and in any
    /// other state no capture is taken but input is still restored. The clear capture is the file
    /// that SNSImageDetectorOnClear later shares.
    /// </summary>
    IEnumerator TakeScreenshot()
    {
        Manager<InputManager>.Instance.IsReceiveInput = false;
        var fileName = string.Empty;
        if (Manager<GameManager>.Instance.State == GameState.Clear)
        {
            fileName = GameConstants.CLEARED_CAPTURE_FILE_NAME;
        }
        else if (Manager<GameManager>.Instance.State == GameState.GameOver)
        {
            fileName = GameConstants.GAMEOVER_CAPTURE_FILE_NAME;
        }
        if (!string.IsNullOrEmpty(fileName))
        {
            yield return StartCoroutine(GameUtility.TakeScreenshot(fileName, null));
        }
        Manager<InputManager>.Instance.IsReceiveInput = true;
    }

    /// <summary>
    /// A reset is handled by entering the game layer again.
    /// </summary>
    public void OnGameBehaviourReset()
    {
        Manager<LayerManager>.Instance.TransitionLayer(LayerType.Game);
    }

    public void OnGameBahviourQuit()
    {
    }
    #endregion

    public override LayerType GetLayerType()
    {
        return LayerType.Game;
    }

    /// <summary>
    /// Back key: from clear or game over it returns to the previous layer, while running it pauses,
    /// and while paused it resumes. Any other state is ignored.
    /// </summary>
    public override void OnEscape()
    {
        if (Manager<GameManager>.Instance.State == GameState.Clear || Manager<GameManager>.Instance.State == GameState.GameOver)
        {
            Manager<LayerManager>.Instance.TransitionLayer(Manager<LayerManager>.Instance.PrevLayer);
        }
        else if (Manager<GameManager>.Instance.State == GameState.Running)
        {
            OpenPauseMenu();
        }
        else if (Manager<GameManager>.Instance.State == GameState.Pause)
        {
            Resume();
        }
    }

    /// <summary>
    /// Example with an interval of 5: the 5th, 10th and 15th result screens open the review dialog,
    /// and the rest only add to the count. Nothing is counted once a review is saved or requests
    /// are turned off.
    /// </summary>
    private void ShowReviewRequest()
    {
        if (!CoreData.Instance.SaveData.areadyReviewed && isRequestReview)
        {
            reviewRequestIntervalCount++;
            if (reviewRequestIntervalCount % reviewRequestInterval == 0)
            {
                Debug.Log("ShowReviewRequest");
                Manager<DialogManager>.Instance.ShowReviewRequestDialog();
            }
        }
    }
}
