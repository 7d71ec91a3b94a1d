/*
 * Confirmation dialog with an OK button and an optional NO button. Open stores both callbacks,
 * shows or hides the NO button and opens the dialog. SetContents fills the title and body text.
 * Each button handler runs its stored callback and then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;


public class CommonDialog : Dialog
{
    [SerializeField]
    Button okButton;

    [SerializeField]
    Button noButton;

    [SerializeField]
    Text title;
    [SerializeField]
    Text main;

    System.Action onPressOK;
    System.Action onPressNo;

    public void Open(System.Action onPressOK, System.Action onPressNo)
    {
        this.onPressOK = onPressOK;
        this.onPressNo = onPressNo;
        // A null onPressNo hides the NO button, which turns this into a single-button message
        // dialog.
        if (onPressNo == null)
        {
            noButton.gameObject.SetActive(false);
        }
        else
        {
            noButton.gameObject.SetActive(true);
        }
        this.Open();
    }

    public void SetContents(string title, string main, string ok = "OK", string no = "NO")
    {
        this.title.text = title;
        this.main.text = main;
    }


    /// <summary>
    /// The stored callback runs first and Close runs after it.
    /// </summary>
    public void OnPressOK()
    {
        this.onPressOK();
        this.Close();
    }
    public void OnPressNO()
    {
        this.onPressNo();
        this.Close();
    }
}
