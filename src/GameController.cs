using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using jp.co.ralrora.unity;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; Number and Gauge read shared values such as Divisor,
    /// CenterID and Finished through it.
    /// </summary>
    public static GameController Instance;
    public Camera Camera3D;
    public Transform CommonLayerTransform;
    public GameObject NumbersLayer;
    public GameObject NumberObject;
    /// <summary>
    /// Values divisible by this count as correct; Number.SetValue tests against it.
    /// </summary>
    public int Divisor = 3;
    public int LineMax = 3;
    public int IndexMax = 9;
    public float DistanceX = 2f;
    public float DistanceY = 4f;
    public float DistanceZ = 13f;
    public int RangeMin = 1;
    /// <summary>
    /// Initial bounds copied into rangeMin and rangeMax on each fresh start; only the working
    /// copies grow during play.
    /// </summary>
    public int RangeMax = 15;
    public TimeCounter Counter;
    public Text CountText;
    public string SNSText = string.Empty;
    public GameObject BottomAdCanvas;
    public TouchField TutorialTouchField;
    public TutorialText TutorialTextField;
    public ParticleSystem[] FinishedParticle;
    public GameObject PenaltyEffect;

    [Header("-----タイムアタックモード用-----")]
    public int CountVolume = 10;
    public float PenaltyForTimeAttack = 2f;
    public int AllottedTime = 10;
    /// <summary>
    /// In Endless, every RangeUpInterval-th correct tap raises the working range by MinUpRate and
    /// MaxUpRate; TimeAttack applies the same rates past 70% of CountVolume.
    /// </summary>
    public int RangeUpInterval = 3;
    public int MinUpRate = 2;
    public int MaxUpRate = 3;

    [Header("-----エンドレスモード用-----")]
    public Canvas GaugeCanvas;
    public Gauge m_Gauge;
    public float PenaltyForEndless = 2f;
    public GameObject ShowMovieButton;
    /// <summary>
    /// Every AmountUpInterval-th consecutive correct tap adds AmountUpRate seconds to the gauge.
    /// </summary>
    public int AmountUpInterval = 10;
    public int AmountUpRate = 1;
    public GameObject AmountBonusEffect;

    [Header("-----コンボ表示エフェクト用-----")]
    public Canvas effectCanvas;
    public GameObject chainEffect;
    public GameObject chainParticle;
    public float baseParticleEmission;
    /// <summary>
    /// Chain particle emission is baseParticleEmission plus chainCount times this.
    /// </summary>
    public float particleAddRate = 10f;


    [HideInInspector]
    public int Score;
    [HideInInspector]
    public Number[,] Numbers;
    [HideInInspector]
    public int LatestCenterID;
    [HideInInspector]
    public int CenterID;
    [HideInInspector]
    public int Corrects;
    [HideInInspector]
    public int CorrectsChain;
    [HideInInspector]
    public bool Finished;
    private int rangeMin, rangeMax;
    /// <summary>
    /// Spacing of divisible columns in each generated line: with 3 and IndexMax 9, exactly three
    /// columns per line hold multiples of Divisor.
    /// </summary>
    private int numberInterval = 3;
    private GameObject touchedObject;
    /// <summary>
    /// Seconds since the last correct tap; it divides the tapped value in the Endless score, so
    /// quicker taps score more.
    /// </summary>
    private float touchedTick;
    /// <summary>
    /// started turns true on the first correct tap and gates both touchedTick and the miss penalty;
    /// startCount marks that the gauge or counter has been started.
    /// </summary>
    private bool started, startCount;


    /* Awake() {{{ */
    private void Awake()
    {
        // Only the first instance claims Instance; a later one leaves the existing reference in
        // place.
        if (Instance == null) {
            Instance = this;
        }
    }
    /* }}} */

    /* StartAction() {{{ */
    private void _StartAction()
    {
        if (CoreData.Instance.isTutorial) {
            TutorialTouchField.Show();
            TutorialTextField.Show();
        }

        // Pairs with the removal in OnDisable under the same mode check, so re-enabling never adds
        // a second handler.
        if (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) {
            m_Gauge.onFinished += FinishedEndless;
        }

        // Showed means the round restarts after the continue ad, so score, range and counts carry
        // over and the state moves to Continued; any other state resets them and sets Wait, which
        // FinishedAction requires before offering the ad.
        if (Manager<GameManager>.Instance.ContinueState != GameManager.ContinueStateEnum.Showed) {
            Manager<GameManager>.Instance.ContinueState = GameManager.ContinueStateEnum.Wait;

            Score = 0;
            rangeMin = RangeMin;
            rangeMax = RangeMax;
            Corrects = 0;
            CorrectsChain = 0;
        }
        else {
            Manager<GameManager>.Instance.ContinueState = GameManager.ContinueStateEnum.Continued;
        }

        BottomAdCanvas.SetActive(true);
        CountText.text = (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) ? Score.ToString() : "0.00";

        Numbers = new Number[LineMax, IndexMax];
        // Middle column, 4 for IndexMax 9; Number.MoveAction measures column shifts from it.
        CenterID = (IndexMax - 1) / 2;

        Finished = false;
        touchedObject = null;
        // Starts at 1 so the first Endless score divides the value by 1 rather than by zero.
        touchedTick = 1f;
        started = false;
        startCount = false;

        GenNumbers();
    }
    private void OnEnable() { _StartAction(); }
    /* }}} */

    /* DisableAction() {{{ */
    private void OnDisable()
    {
        // The manager is tested first because it may already be gone when this object is disabled
        // during teardown.
        if (Manager<GameManager>.Instance && Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) {
            m_Gauge.onFinished -= FinishedEndless;
        }
    }
    /* }}} */

    /* Update() {{{ */
    private void Update()
    {
        // Time between taps counts only after the first correct tap.
        if (started) {
            touchedTick += Time.deltaTime;
        }
    }
    /* }}} */

    /* LateUpdate() {{{ */
    private void LateUpdate()
    {
        // Taps and the timer display are ignored unless the game is Running, so a pause blocks
        // input.
        if (Manager<GameManager>.Instance.State != GameState.Running) {
            return;
        }

        if (Input.GetMouseButtonDown(0)) {
            CheckRayCast();
        }

        if (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.TimeAttack) {
            // Shows total seconds and hundredths: Tick 75.43 gives Min 1, Sec 15, MSec 43,
            // displayed as "75.43".
            CountText.text = (Counter.Min * 60 + Counter.Sec).ToString() + "." + string.Format("{0:00}", Counter.MSec);
        }
    }
    /* }}} */

    /* GetNumberPositionX() {{{ */
    public float GetNumberPositionX(int id)
    {
        // Centres the columns on x = 0: with IndexMax 9 and DistanceX 2, id 0 sits at -8, id 4 at
        // 0 and id 8 at 8; (IndexMax - 1) / 2 is integer division.
        return -DistanceX * ((IndexMax - 1) / 2) + DistanceX * id;
    }
    /* }}} */

    /* GetNumberPositionY() {{{ */
    public float GetNumberPositionY(int line)
    {
        // Rows rise from the template NumberObject's position, one DistanceY per line.
        return NumberObject.transform.position.y + DistanceY * line;
    }
    /* }}} */

    /* GetNumberPositionZ() {{{ */
    public float GetNumberPositionZ(int line)
    {
        return NumberObject.transform.position.z + DistanceZ * line;
    }
    /* }}} */

    /* _CorrectEndless() {{{ */
    private void _CorrectEndless(Number numberComponent)
    {
        if (!startCount) {
            startCount = true;
            m_Gauge.StartCount();
        }

        // Quick taps and long chains score more: value 12 after 0.5 s with CorrectsChain 3 gives
        // 12 / 0.5 + 2 = 26; the result never falls below 1.
        var scoreDelta = (int)(numberComponent.Value / touchedTick + (CorrectsChain - 1));
        if (scoreDelta <= 1) {
            scoreDelta = 1;
        }
        Score += scoreDelta;
        CountText.text = Score.ToString();

        // CorrectsChain resets on a miss, so the bonus needs consecutive correct taps: the 10th,
        // 20th, 30th in a row with the default.
        if (CorrectsChain % AmountUpInterval == 0) {
            m_Gauge.NowAmount += AmountUpRate;
            AppearAmountBonusEffect(numberComponent.gameObject.transform.position);
        }
        // Corrects is not reset by a miss, so the range climbs every RangeUpInterval taps in
        // total: with defaults, 1..15 becomes 3..18 after the third.
        if (Corrects % RangeUpInterval == 0) {
            rangeMin += MinUpRate;
            rangeMax += MaxUpRate;
            BackgroundSelecter.Instance.ChangeBackground();
        }
    }
    /* }}} */

    /* _CorrectTimeAttack() {{{ */
    private void _CorrectTimeAttack()
    {
        if (!startCount) {
            startCount = true;
            Counter.StartCount();
        }

        // Corrects was already incremented in CorrectAction, so with CountVolume 10 the tenth tap
        // finishes; Score then holds the time in milliseconds from GetMilliSec.
        if (Corrects >= CountVolume) {
            Counter.StopCount();
            Debug.LogFormat("Finished! Time: {0}", Counter.GetTime());
            var milliSec = Counter.GetMilliSec();
            Score = milliSec;
            SNSText = (Counter.Min * 60 + Counter.Sec).ToString() + "." + string.Format("{0:00}", Counter.MSec) + "秒でクリア";
            FinishedAction();
        }
        else if (Corrects > CountVolume * 0.7f) {
            rangeMin += MinUpRate;
            rangeMax += MaxUpRate;
        }
    }
    /* }}} */

    /* NextLine() {{{ */
    private void _NextLine(Number numberComponent)
    {
        // 配列を下にシフト
        ShiftArray();

        LatestCenterID = numberComponent.IndexID;

        // 制限数を超えていなければ生成
        if (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.TimeAttack && (Corrects + LineMax) > CountVolume) {
            return;
        }
        // The shift has emptied the top row, which GenLine refills.
        GenLine(LineMax - 1);
    }
    /* }}} */
    
    /* CorrectAction() {{{ */
    public void CorrectAction(Number numberComponent)
    {
        // Set before the mode handlers so touchedTick advances and misses begin to cost time.
        started = true;
        Corrects++;
        CorrectsChain++;
        // startCount is still false only on the first correct tap, so the tutorial hides once,
        // after three seconds.
        if (!startCount && CoreData.Instance.isTutorial) {
            HideTutorial(3f);
        }

        if (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) {
            _CorrectEndless(numberComponent);
        }
        else { // TimeAttack
            _CorrectTimeAttack();
        }

        // Reset after scoring, so the next tap's score measures time from this one.
        touchedTick = 0f;
        LatestCenterID = numberComponent.IndexID;

        for (int i = 0; i < LineMax; i++) {
            for (int k = 0; k < IndexMax; k++) {
                // Cells can be null in TimeAttack once lines stop being generated near the end.
                if (!Numbers[i, k]) {
                    continue;
                }
                Numbers[i, k].CorrectAction(numberComponent.LineID, numberComponent.IndexID);
            }
        }

        // If this tap finished the game, the numbers have already started their finish animation
        // through Number.CorrectAction, and no new line is made.
        if (Finished) {
            return;
        }

        _NextLine(numberComponent);
    }
    /* }}} */

    /* IncorrectAction() {{{ */
    public void IncorrectAction(Number numberComponent)
    {
        var power = 0.05f;
        CorrectsChain = 0;
        // Feedback plays on every miss, even before the first correct tap.
        numberComponent.IncorrectAction();
        if (!CoreData.Instance.SaveData.simpleMode) {
            iTween.ShakePosition(Camera3D.gameObject, iTween.Hash(
                "amount", new Vector3(power, power, power),
                "time", 0.2f
            ));
        }
        if (CoreData.Instance.SaveData.enableVibration) {
            Vibration.Vibrate(100);
        }

        // Penalties apply only after the first correct tap, once the gauge or counter is running.
        if (!started) {
            return;
        }

        if (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) {
            m_Gauge.NowAmount -= PenaltyForEndless;
            AppearPenaltyEffect(PenaltyForEndless, numberComponent.gameObject.transform.position);
        }
        else {
            // Adding to Tick lengthens the TimeAttack result directly.
            Counter.Tick += PenaltyForTimeAttack;
            AppearPenaltyEffect(PenaltyForTimeAttack, numberComponent.gameObject.transform.position);
        }
    }
    /* }}} */

    public void HideTutorial(float delay = 0f)
    {
        TutorialTouchField.Hide(delay);
        TutorialTextField.Hide(delay);
    }

    /* MilliSecToString() {{{ */
    public string MilliSecToString(int millisec)
    {
        // Zero and the stored initial score both yield an empty string.
        if (millisec == 0 || millisec == CoreData.Instance.TimeAttackInitializeScore) {
            return string.Empty;
        }
        // Takes the hundreds and tens digits as hundredths: 12345 gives "34", and 12345 / 1000 =
        // 12, so "12.34".
        var str = millisec.ToString();
        str = str.Substring(str.Length - 3, 2);
        return (millisec / 1000).ToString() + "." + str;
    }
    /* }}} */

    /* FinishedAction() {{{ */
    public void FinishedAction()
    {
        Finished = true;

        // Saved before the continue offer; the value is points in Endless and milliseconds in
        // TimeAttack.
        CoreData.Instance.SaveScoreDataForNo3(Score, Manager<GameManager>.Instance.Mode);

        if (!CoreData.Instance.SaveData.simpleMode) {
            foreach (var particle in FinishedParticle) {
                particle.Play();
            }
        }

        CoreData.Instance.SaveData.PlayCount++;

        // The continue button appears only in Endless, only while no continue has been used this
        // run (state Wait), and only when an ad can play.
        ShowMovieButton.SetActive(Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless && Manager<GameManager>.Instance.ContinueState == GameManager.ContinueStateEnum.Wait && MovieAdManager.Instance.CanPlay);

        StartCoroutine(WaitGameOver());
    }
    /* }}} */

    public void CloseAd()
    {
        // Unsubscribes itself so a later ad close cannot reset again; Showed makes the next
        // _StartAction keep score and counts.
        MovieAdManager.Instance.onAdClosed -= CloseAd;
        Manager<GameManager>.Instance.ContinueState = GameManager.ContinueStateEnum.Showed;
        Manager<GameManager>.Instance.GameReset();
    }

    /* CheckRayCast() {{{ */
    private void CheckRayCast()
    {
        Ray ray = Camera3D.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // Uses the first collider hit; TouchAction expects the Number component on that collider's
        // parent.
        if (Physics.Raycast(ray, out hit)) {
            touchedObject = hit.collider.gameObject;
            TouchAction(touchedObject);
        }
    }
    /* }}} */

    /* TouchAction() {{{ */
    private void TouchAction(GameObject numberObject)
    {
        // Taps during the GameOver delay after a finish are ignored.
        if (Finished) {
            return;
        }
        Number number = numberObject.gameObject.transform.parent.GetComponent<Number>();
        // Taps on higher rows do nothing and do not count as misses.
        if (number.LineID != 0) {
            return;
        }
        if (number.Divisible) {
            CorrectAction(number);
            // Checked after CorrectAction has incremented the chain, so the effect shows from the
            // second correct tap in a row.
            if (Instance.CorrectsChain > 1) {
                AppearChainEffect(Instance.CorrectsChain, number.gameObject.transform.position);
            }
        }
        else {
            IncorrectAction(number);
        }
    }
    /* }}} */

    /* AppearChainEffect() {{{ */
    private void AppearChainEffect(int chainCount, Vector3 worldPosition) {
        GameObject obj = Instantiate(chainEffect);
        RectTransform rectTransform = obj.GetComponent<RectTransform>();
        RectTransform parentRect = effectCanvas.GetComponent<RectTransform>();
        //親Canvasの子に加える
        rectTransform.SetParent(parentRect, false);
        //３Ｄ座標を２D座標に変更
        Vector2 pos = Vector2.zero;
        // Projects through Camera3D to screen space, then into the canvas's local space with the
        // canvas's own camera.
        var screenPos = RectTransformUtility.WorldToScreenPoint(Camera3D, worldPosition);
        //RectTransformの位置を調整
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPos, effectCanvas.worldCamera, out pos);
        // For counts of three or more digits at world x = -2, the label moves right 25 units per
        // digit beyond two: 100 shifts 25, 1000 shifts 50.
        if (chainCount >= 100 && worldPosition.x == -2f) {
            pos.x += 25 * (chainCount.ToString().Length - 2);
        }
        rectTransform.localPosition = pos;
        var chainText = obj.GetComponentInChildren<Text>();
        chainText.text = chainText.text.Replace("{n}", chainCount.ToString()) + "Chain";

        if (!CoreData.Instance.SaveData.simpleMode) {
            GameObject effectparticle = Instantiate(chainParticle);
            effectparticle.transform.position = worldPosition;
            effectparticle.transform.parent = gameObject.transform.parent;

            var particle = effectparticle.GetComponent<ParticleSystem>();
            var pEmission = particle.emission;
            var rate = pEmission.rate;
            // Emission grows linearly: chain 5 with particleAddRate 10 gives baseParticleEmission
            // + 50.
            rate.constantMax = baseParticleEmission + chainCount * particleAddRate;
            pEmission.rate = rate;
        }
    }
    /* }}} */

    /* AppearPenaltyEffect() {{{ */
    private void AppearPenaltyEffect(float penalty, Vector3 worldPosition)
    {
        GameObject obj = Instantiate(PenaltyEffect);
        RectTransform rectTransform = obj.GetComponent<RectTransform>();
        RectTransform parentRect = effectCanvas.GetComponent<RectTransform>();
        //親Canvasの子に加える
        rectTransform.SetParent(parentRect, false);
        //３Ｄ座標を２D座標に変更
        Vector2 pos = Vector2.zero;
        var screenPos = RectTransformUtility.WorldToScreenPoint(Camera3D, worldPosition);
        //RectTransformの位置を調整
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPos, effectCanvas.worldCamera, out pos);
        rectTransform.localPosition = pos;
        var penaltyText = obj.GetComponentInChildren<Text>();
        // Endless takes time off the gauge and TimeAttack adds it to the clock, so with a template
        // of "{n}" a 2-second penalty reads "-2Sec." or "+2Sec.".
        var sign = (Manager<GameManager>.Instance.Mode == GameManager.ModeEnum.Endless) ? "-" : "+";
        penaltyText.text = sign + penaltyText.text.Replace("{n}", penalty.ToString()) + "Sec.";
    }
    /* }}} */

    /* AppearAmountBonusEffect() {{{ */
    private void AppearAmountBonusEffect(Vector3 worldPosition)
    {
        GameObject obj = Instantiate(AmountBonusEffect);
        RectTransform rectTransform = obj.GetComponent<RectTransform>();
        RectTransform parentRect = effectCanvas.GetComponent<RectTransform>();
        //親Canvasの子に加える
        rectTransform.SetParent(parentRect, false);
        //３Ｄ座標を２D座標に変更
        Vector2 pos = Vector2.zero;
        var screenPos = RectTransformUtility.WorldToScreenPoint(Camera3D, worldPosition);
        //RectTransformの位置を調整
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPos, effectCanvas.worldCamera, out pos);
        rectTransform.localPosition = pos;
        var bonusText = obj.GetComponentInChildren<Text>();
        bonusText.text = "+" + bonusText.text.Replace("{n}", AmountUpRate.ToString()) + "Sec.";
    }
    /* }}} */

    private void GenNumbers()
    {
        // Clears the previous grid before building a new one; Destroy completes at the end of the
        // frame.
        if (NumbersLayer.transform.childCount > 0) {
            foreach (Transform number in NumbersLayer.transform) {
                Destroy(number.gameObject);
            }
        }
        for (int i = 0; i < LineMax; i++) {
            GenLine(i);
        }
    }

    private void GenLine(int line)
    {
        // A random start column from 0 to numberInterval - 1 decides which columns get multiples.
        int index = Random.Range(0, numberInterval);
        for (int i = 0; i < IndexMax; i++) {
            AddNumber(line, i, index);
        }
    }

    private int _GenValue(int line, int id, int index)
    {
        // The integer Random.Range excludes rangeMax, so defaults give 1 to 14 before adjustment.
        int value = Random.Range(rangeMin, rangeMax);

        // With numberInterval 3 and index 1, columns 1, 4 and 7 become divisible; columns left of
        // index give a negative nonzero remainder and stay non-divisible.
        if ((id - index) % numberInterval == 0) {
            // 除数区間を調節
            if (value % Divisor != 0) {
                // Rounds up to the next multiple: 7 with Divisor 3 becomes 9.
                value += Divisor - (value % Divisor);
            }
        }
        else {
            // 除数じゃなく
            if (value % Divisor == 0) {
                // Steps off the multiple by at least 1: with Divisor 3 the range holds only 1, so
                // 9 becomes 10.
                value += Random.Range(1, Divisor - 1);
            }
        }

        // 既に生成された値をチェック
        for (int i = id - 1; i >= Mathf.Max(0, id - (numberInterval - 1)); i--) {
            if (Numbers[line, i].Value == value) {
                value = _GenValue(line, id, index);
            }
        }
        return value;
    }

    private int GetValue(int line, int id, int index)
    {
        return _GenValue(line, id, index);
    }

    /* AddNumber() {{{ */
    private void AddNumber(int line, int id, int index)
    {
        var obj = Instantiate(NumberObject);
        var numberComponent = obj.GetComponent<Number>();
        // The clone is activated explicitly, so it shows even if the template object is inactive.
        obj.SetActive(true);
        obj.transform.parent = NumbersLayer.transform;

        var pos = obj.transform.position;
        pos.x = GetNumberPositionX(id);
        pos.y = GetNumberPositionY(line);
        pos.z = GetNumberPositionZ(line);
        obj.transform.position = pos;

        // The value is generated before Numbers[line, id] is written, so the duplicate check sees
        // only columns left of id.
        numberComponent.SetValue(GetValue(line, id, index));
        numberComponent.LineID = line;
        numberComponent.IndexID = id;
        Numbers[line, id] = numberComponent;
    }
    /* }}} */

    private void ShiftArray()
    {
        // Row i moves to i - 1; the old row 0 references are overwritten, those objects having
        // destroyed themselves in Number.CorrectAction, and the top row is left null for GenLine.
        for (int i = 1; i < LineMax; i++) {
            for (int k = 0; k < IndexMax; k++) {
                Numbers[i - 1, k] = Numbers[i, k];
                Numbers[i, k] = null;
            }
        }
    }

    private void FinishedEndless()
    {
        for (int i = 0; i < LineMax; i++) {
            for (int k = 0; k < IndexMax; k++) {
                // Every cell is expected to be filled, which holds in Endless because each correct
                // tap generates a replacement line.
                Numbers[i, k].FinishedEndless();
            }
        }
        Debug.LogFormat("Finished! Sore: {0}", Score);
        SNSText = Score.ToString() + "点で終了";
        FinishedAction();
    }

    private IEnumerator WaitGameOver()
    {
        // The delay outlasts the 0.5-second scale-out of the numbers before the game-over screen.
        yield return new WaitForSeconds(0.7f);
        // GameOver takes only a running game, so a pause in the delay holds it until resumed.
        while (Manager<GameManager>.Instance.State == GameState.Pause) {
            yield return null;
        }
        BottomAdCanvas.SetActive(false);
        Manager<GameManager>.Instance.GameOver();
    }
}
