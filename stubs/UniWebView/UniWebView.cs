// Stand-in for the UniWebView plug-in (a web view over the game), not the plug-in: no browser is
// shown. It prints what it loads and shows, and keeps the url or HTML it shows in `shown`.
using System;
using System.IO;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public string url;
    public bool toolBarShow;
    string loaded;

    public string shown { get; private set; }

    /// <summary>A view made with only a url, and given no page before, loads and shows it.</summary>
    void Start()
    {
        if (!string.IsNullOrEmpty(url) && loaded == null)
        {
            Load();
            Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
        }
    }

    public void Load()
    {
        loaded = url;
        print("UniWebView loads " + url);
    }

    public void LoadHTMLString(string htmlString, string baseUrl)
    {
        loaded = htmlString;
        print("UniWebView loads HTML " + htmlString);
    }

    public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        shown = loaded;
        print("UniWebView shows " + loaded);
        if (finishAction != null) finishAction();
    }
}

public static class UniWebViewHelper
{
    /// <summary>A file:// URL of the path under the StreamingAssets folder.</summary>
    public static string streamingAssetURLForPath(string path)
    {
        return new Uri(Path.Combine(Application.streamingAssetsPath, path)).AbsoluteUri;
    }
}
