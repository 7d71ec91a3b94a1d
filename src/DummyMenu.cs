/*
 * Holds a bgm clip reference and logs a message on each enable.
 */
using UnityEngine;

public class DummyMenu : MonoBehaviour {

    public AudioClip bgm;

    void OnEnable()
    {
        Debug.Log("Menu Action");
    }
}
