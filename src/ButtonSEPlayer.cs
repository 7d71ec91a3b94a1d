/*
 * Plays the assigned audio element's source each time the Button on this object is clicked, and
 * plays nothing while audioElement is unset.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonSEPlayer : MonoBehaviour {

    public AudioElement audioElement;

    void Awake()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (audioElement)
            {
                audioElement.AudioSource.Play();
            }
        });
    }
}
