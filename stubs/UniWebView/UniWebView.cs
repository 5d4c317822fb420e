// Stand-in for the UniWebView plug-in's in-game web view: it records the page it is asked to load and shows nothing.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    /// <summary>The last URL given to Load.</summary>
    public string Url { get; private set; }

    public void Load(string url, bool skipEncoding)
    {
        Url = url;
    }
}
