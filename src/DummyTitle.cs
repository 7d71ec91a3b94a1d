/*
 * Registers a review handler when the component wakes and logs a message on each enable.
 */
using UnityEngine;
using jp.co.ralrora.unity;

public class DummyTitle : MonoBehaviour {

    void Awake()
    {
        // A new handler is added each time Awake runs; isFirst picks which of two messages the
        // dialog shows, and both dialog callbacks are empty.
        Manager<StoreReviewManager>.Instance.onReview += (bool isFirst) => {
            if (isFirst) {
                Manager<DialogManager>.Instance.ShowCommonDialog(() => { }).SetContents(
                    "A",
                    "初めてレビューした.",
                    "OK",
                    "NO"
                );
            } else {
                Manager<DialogManager>.Instance.ShowCommonDialog(() => { }).SetContents(
                    "A",
                    "レビューした.",
                    "OK",
                    "NO"
                );
            }
        };  
    }

    void OnEnable()
    {
        Debug.Log("Title Action");
    }
}
