/*
 * Fills a share template by replacing the app name, store URL and hashtag placeholders with values
 * from core data's application information. Subclasses add their own placeholders after calling
 * this.
 */
using UnityEngine;

public class SNSTextCreator : MonoBehaviour
{
    public virtual string Create(string text)
    {
        text = text.Replace("${APP_NAME}", CoreData.Instance.ApplicationInformation.applicationName);
        text = text.Replace("${STORE_URL}", CreateURLString());
        text = text.Replace("${HASH_TAGS}", CreateHashTagString());
        return text;
    }

    string CreateURLString()
    {
        // Both store URLs go into one string, in the form "iOS(x) Android(y)".
        return string.Format("iOS({0}) Android({1})", CoreData.Instance.ApplicationInformation.storeUrlIOS, CoreData.Instance.ApplicationInformation.storeUrlAndroid);
    }

    /// <summary>
    /// Each tag gets a leading space and #, so tags a and b give " #a #b", and no tags give an
    /// empty string.
    /// </summary>
    string CreateHashTagString()
    {
        var text = string.Empty;
        foreach (var hash in CoreData.Instance.ApplicationInformation.hashTags)
        {
            text += " #" + hash;
        }
        return text;
    }
}
