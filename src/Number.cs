/*
 * Controls one number cell: it holds a value and its divisibility, scales in on creation, and
 * reacts to GameController. On a correct tap every cell gets CorrectAction: the tapped one plays a
 * chain-pitched sound and is destroyed, other bottom-row cells are destroyed, and higher ones step
 * down a line and shift their column. IncorrectAction flashes and shakes the tapped cell, and the
 * game's finish scales cells out through _ScaleTo.
 */
using UnityEngine;
using jp.co.ralrora.unity;

public class Number : MonoBehaviour
{
    public Material NormalMaterial;
    public Material IncorrectMaterial;
    public MeshRenderer VoxelMeshrenderer;
    public TextMesh NumberTextMesh;
    public GameObject CorrectParticle;
    public AudioElement[] CorrectAudioElement;
    public AudioElement IncorrectAudioElement;
    public float AnimationSpeed = 0.2f;
    public int PitchCount = 5;
    /// <summary>
    /// Must match the cell's slot in GameController.Numbers; MoveAction keeps them in step with
    /// ShiftArray.
    /// </summary>
    public int IndexID;
    public int LineID;
    [HideInInspector]
    public int Value;
    [HideInInspector]
    public bool Divisible;
    private MeshRenderer textMeshRenderer;
    /// <summary>
    /// Set once the cell is leaving, so later calls never start a second removal.
    /// </summary>
    private bool runDestroy;


    /* Start() {{{ */
    private void Start()
    {
        var normalScale = transform.localScale;
        transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", normalScale,
            "time", 0.5f,
            "easeType", iTween.EaseType.easeOutQuad
        ));

        // A cell created after the finish starts scaling out at once.
        if (GameController.Instance.Finished) {
            _ScaleTo();
        }
    }
    /* }}} */

    /* LateUpdate() {{{ */
    private void LateUpdate()
    {
        // Text is blank whenever the game is not Running, e.g. during a pause.
        NumberTextMesh.text = (Manager<GameManager>.Instance.State == GameState.Running) ? Value.ToString() : string.Empty;
    }
    /* }}} */

    /* SetValue() {{{ */
    public void SetValue(int number)
    {
        Value = number;
        NumberTextMesh.text = number.ToString();
        Divisible = number % GameController.Instance.Divisor == 0;
    }
    /* }}} */

    /* CorrectAction() {{{ */
    public void CorrectAction(int lineID, int indexID)
    {
        if (runDestroy) {
            return;
        }
        // After the finish every remaining cell scales out with the sound instead of answering or
        // moving.
        if (GameController.Instance.Finished) {
            FinishedAction();
            return;
        }
        if (lineID == LineID && indexID == IndexID) {
            AnswerAction();
        }
        else if (LineID == 0) {
            DestroyAction();
        }
        else {
            MoveAction();
        }
    }
    /* }}} */

    /* _OnComplete() {{{ */
    private void _OnComplete()
    {
        // Runs by name when the shake ends: restores the material and snaps back to the line's y
        // and z in case the shake left an offset.
        VoxelMeshrenderer.material = NormalMaterial;

        Vector3 pos = transform.position;
        pos.y = GameController.Instance.GetNumberPositionY(LineID);
        pos.z = GameController.Instance.GetNumberPositionZ(LineID);
        transform.position = pos;
    }
    /* }}} */

    /* IncorrectAction() {{{ */
    public void IncorrectAction()
    {
        VoxelMeshrenderer.material = IncorrectMaterial;

        var power = 0.2f;
        iTween.ShakePosition(gameObject, iTween.Hash(
            "amount", new Vector3(power, power, power),
            "time", 0.2f,
            "oncomplete", "_OnComplete"
        ));

        IncorrectAudioElement.AudioSource.Play();
    }
    /* }}} */

    /* FinishedEndless() {{{ */
    public void FinishedEndless()
    {
        if (!runDestroy) {
            _ScaleTo();
        }
    }
    /* }}} */

    /* _InstantiateCorrectParticle() {{{ */
    private void _InstantiateCorrectParticle()
    {
        var particleObj = Instantiate(CorrectParticle);
        particleObj.transform.parent = GameController.Instance.CommonLayerTransform;
        var pos = transform.position;
        pos.y -= 0.45f;
        pos.z -= 0.25f;
        particleObj.transform.position = pos;
    }
    /* }}} */

    /* _DestroySelf() {{{ */
    private void _DestroySelf()
    {
        Destroy(gameObject);
    }
    /* }}} */

    /* _ScaleTo() {{{ */
    private void _ScaleTo()
    {
        runDestroy = true;

        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", Vector3.zero,
            "time", 0.5f,
            "oncomplete", "_DestroySelf"
        ));
    }
    /* }}} */

    /* _CorrectAudio() {{{ */
    private void _CorrectAudio()
    {
        // Pitch rises with each chain step inside a group of PitchCount, and the group picks the
        // clip: chain 7 with PitchCount 5 gives pitch 1.05946 on element 1; past the last element
        // the pitch stays at the fourth power on the last clip.
        var pitch = 1f * Mathf.Pow(1.05946f, (GameController.Instance.CorrectsChain - 1) % PitchCount);
        var index = (GameController.Instance.CorrectsChain - 1) / PitchCount;

        if (index > CorrectAudioElement.Length - 1) {
            pitch = 1f * Mathf.Pow(1.05946f, PitchCount - 1);
            index = CorrectAudioElement.Length - 1;
        }

        CorrectAudioElement[index].AudioSource.pitch = pitch;
        CorrectAudioElement[index].AudioSource.Play();
    }
    /* }}} */

    /* AnswerAction() {{{ */
    private void AnswerAction()
    {
        runDestroy = true;

        _CorrectAudio();

        _DestroySelf();
    }
    /* }}} */

    /* DestroyAction() {{{ */
    private void DestroyAction()
    {
        _DestroySelf();
    }
    /* }}} */

    /* FinishedAction() {{{ */
    private void FinishedAction()
    {
        _ScaleTo();
        _CorrectAudio();
    }
    /* }}} */

    /* MoveAction() {{{ */
    private void MoveAction()
    {
        LineID--;
        // Column index shifts by the tapped column's offset from centre: tapped 6, centre 4, so
        // index 5 becomes 3.
        IndexID -= GameController.Instance.LatestCenterID - GameController.Instance.CenterID;

        // Only y and z are animated, over AnimationSpeed seconds.
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", GameController.Instance.GetNumberPositionY(LineID),
            "z", GameController.Instance.GetNumberPositionZ(LineID),
            "time", AnimationSpeed
        ));
    }
    /* }}} */
}
