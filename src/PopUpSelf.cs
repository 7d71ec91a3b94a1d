/*
 * On start, moves its object up by Offset over Time seconds.
 */
using UnityEngine;

public class PopUpSelf : MonoBehaviour
{
    public float Time = 0.5f;
    public float Offset = 0.5f;

    private void Start()
    {
        iTween.MoveBy(gameObject, iTween.Hash(
            "time", Time,
            "y", Offset
        ));
    }
}
