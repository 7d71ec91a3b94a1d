/*
 * Base for share actions. It holds the post template and the image and text helpers; Post does
 * nothing here.
 */
using UnityEngine;

public class SNSPost : MonoBehaviour {

    [Multiline]
    public string text;

    public SNSImageDetector imageDetector;

    public SNSTextCreator textCreator;

    public virtual void Post()
    {
        
    }
}
