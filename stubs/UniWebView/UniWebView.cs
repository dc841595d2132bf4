// Stand-in for the UniWebView plugin (UniWebView, UniWebViewMessage, UniWebViewHelper, UniWebViewPlugin, UniWebViewTransitionEdge): a host web view kept as plain state; Load records the URL and reports a successful load on the next frame; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewTransitionEdge
{
    None = 0,
    Top,
    Left,
    Bottom,
    Right
}

/// <summary>A message sent from the page through a URL such as "uniwebview://path?key=value&amp;key2=value2".</summary>
public struct UniWebViewMessage
{
    public string rawMessage { get; private set; }
    public string scheme { get; private set; }
    public string path { get; private set; }
    public Dictionary<string, string> args { get; private set; }

    public UniWebViewMessage(string rawMessage) : this()
    {
        this.rawMessage = rawMessage;
        args = new Dictionary<string, string>();
        string rest = rawMessage ?? "";
        int schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
        if (schemeEnd >= 0)
        {
            scheme = rest.Substring(0, schemeEnd);
            rest = rest.Substring(schemeEnd + 3);
        }
        else
        {
            scheme = "";
        }
        int query = rest.IndexOf('?');
        path = Uri.UnescapeDataString(query >= 0 ? rest.Substring(0, query) : rest).TrimEnd('/');
        if (query < 0) return;
        foreach (string pair in rest.Substring(query + 1).Split('&'))
        {
            if (pair.Length == 0) continue;
            int eq = pair.IndexOf('=');
            string key = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
            string value = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1)) : "";
            args[key] = value;
        }
    }
}

public static class UniWebViewHelper
{
    public static int screenWidth { get { return Screen.width; } }

    public static int screenHeight { get { return Screen.height; } }
}

public static class UniWebViewPlugin
{
    static readonly HashSet<string> initialized = new HashSet<string>();

    public static void Init(string name, int top, int left, int bottom, int right)
    {
        // Only the name is recorded, and the four insets are ignored, whereas the plugin creates
        // its native web view here.
        initialized.Add(name);
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

    public event LoadCompleteDelegate OnLoadComplete;

    public event ReceivedMessageDelegate OnReceivedMessage;

    public string url;

    public bool autoShowWhenLoadComplete;

    readonly Dictionary<string, string> headerFields = new Dictionary<string, string>();
    Color backgroundColor = Color.white;
    bool loadPending;
    bool shown;

    public void Load()
    {
        Load(url);
    }

    /// <summary>Records the URL; the load is reported (successful) on the next frame.</summary>
    public void Load(string aUrl)
    {
        url = aUrl;
        loadPending = true;
    }

    public void Stop()
    {
        loadPending = false;
    }

    public void Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        // finishAction runs at once, whatever fade, edge and duration are given, whereas the
        // plugin calls it when its transition ends.
        shown = true;
        if (finishAction != null) finishAction();
    }

    public void Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        shown = false;
        if (finishAction != null) finishAction();
    }

    public void SetBackgroundColor(Color color)
    {
        backgroundColor = color;
    }

    public void SetHeaderField(string key, string value)
    {
        if (key == null) return;
        if (value == null) headerFields.Remove(key);
        else headerFields[key] = value;
    }

    /// <summary>Hands a message to the OnReceivedMessage handlers, as a page link with the plugin's scheme does.</summary>
    public void ReceivedMessage(string rawMessage)
    {
        if (OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(rawMessage));
    }

    void Update()
    {
        if (!loadPending) return;
        loadPending = false;
        if (autoShowWhenLoadComplete) Show();
        if (OnLoadComplete != null) OnLoadComplete(this, true, null);
    }
}
