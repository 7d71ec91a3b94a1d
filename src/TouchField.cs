/*
 * Tutorial touch marker: Show fires its animator's Show trigger. Hide waits the given delay, then
 * stops the animator, restores full opacity and squeezes the width to zero over 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class TouchField : MonoBehaviour
{
    public Transform Trans;
    public Animator Anim;

    public void Show()
    {
        Anim.enabled = true;
        Anim.SetTrigger("Show");
    }

    private void _Hide()
    {
        Anim.enabled = false;
        var color = GetComponent<SpriteRenderer>().color;
        color.a = 1f;
        GetComponent<SpriteRenderer>().color = color;
        iTween.ScaleTo(gameObject, iTween.Hash(
            "x", 0f,
            "y", 2.2f,
            "time", 0.2f
        ));
    }

    public void Hide(float delay)
    {
        StartCoroutine(WaitHide(delay));
    }

    private IEnumerator WaitHide(float delay)
    {
        yield return new WaitForSeconds(delay);
        _Hide();
    }
}
