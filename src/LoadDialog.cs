/*
 * Dialog that opens and then shows the given message text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadDialog : Dialog
{

    [SerializeField]
    Text textView;

    public void Open(string text)
    {
        this.Open();
        this.textView.text = text;
    }
}
