/*
 * On start, lifts its object by Offset and then shakes it by Magnitude on each axis for Time
 * seconds, easing out.
 */
using UnityEngine;

public class ShakeSelf : MonoBehaviour
{
    public float Time = 0.5f;
    public float Magnitude = 0.15f;
    public float Offset = 0.5f;

    private void Start()
    {
        var pos = transform.position;
        pos.y += Offset;
        transform.position = pos;
        iTween.ShakePosition(gameObject, iTween.Hash(
            "amount", new Vector3(Magnitude, Magnitude, Magnitude),
            "time", Time,
            "easetype", iTween.EaseType.easeOutCubic
        ));
    }
}
