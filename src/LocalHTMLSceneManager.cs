/*
 * Shows a UniWebView with its toolbar, loading either a streaming-assets file named by fileName or
 * the raw htmlText string. Both paths go through CreateWebView, so repeated calls reuse one
 * "WebView" object instead of stacking new ones.
 */
using UnityEngine;

public class LocalHTMLSceneManager : MonoBehaviour {
    public string fileName;

    public string htmlText;

    public void LoadFromFile() {
        UniWebView webview = CreateWebView();
        // fileName is resolved relative to the streaming assets folder before loading.
        webview.url = UniWebViewHelper.streamingAssetURLForPath(fileName);
        webview.Load();
        // Shown without a fade and with no edge transition.
        webview.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    public void LoadFromText() {
        UniWebView webview = CreateWebView();
        webview.LoadHTMLString(htmlText, null);
        webview.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    /// <summary>
    /// Reuses an existing "WebView" object and its UniWebView component.
    /// </summary>
    private UniWebView CreateWebView() {
        var webviewObj = GameObject.Find("WebView");
        if(webviewObj == null) {
            webviewObj = new GameObject("WebView");
        }

        var webview = webviewObj.GetComponent<UniWebView>();
        if(webview == null) {
            webview = webviewObj.AddComponent<UniWebView>();
        }
        webview.toolBarShow = true;
        return webview;
    }

}
