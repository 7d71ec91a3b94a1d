/*
 * Logs a message each time this component is enabled, and does nothing else.
 */
using UnityEngine;
using jp.co.ralrora.unity;

public class DummyClear : MonoBehaviour
{
    void OnEnable()
    {
        Debug.Log("Clear Action");
    }
}
