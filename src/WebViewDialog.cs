// WebViewDialog: shows a web page, the notice page unless another URL is given. The sources name
// no web view plug-in, so the page goes to the browser; the dialog stays open until closed.
using UnityEngine;

public class WebViewDialog : Dialog
{
    [SerializeField]
    string noticeUrl;

    public override void Open()
    {
        Open(noticeUrl);
    }

    public void Open(string url)
    {
        base.Open();
        Application.OpenURL(url);
    }
}
