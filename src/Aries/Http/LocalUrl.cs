using System.IO;
using UnityEngine;

namespace Aries.Http
{
public class LocalUrl : IUrl, ILocalUrl
{
    private string absolutePath;

    public LocalUrl(string path)
    {
        // transform runs from this base constructor, before any subclass constructor body, so
        // overrides may only use static state.
        path = transform(path);

        if (path.StartsWith("file://")) {
            absolutePath = path.Substring("file://".Length);
        } else if (path.StartsWith(UnityFilePath.streamingAssetsPathUrl)) {
            absolutePath = path;
        } else if (path.StartsWith("/")) {
            absolutePath = path;
        } else {
            try {
                absolutePath = Path.Combine(Directory.GetCurrentDirectory(), path);
            } catch {
                absolutePath = path;
            }
        }
    }

    protected virtual string transform(string path)
    {
        return path;
    }
    
    public bool IsLocalPath { get { return true; } }

    public string Scheme
    {
        get {
            int pos = absolutePath.IndexOf("://");
            if (0 < pos) {
                return absolutePath.Substring(0, pos);
            }
            return "file";
        }
    }

    public string AbsoluteUrl
    {
        get {
            return absolutePath.Contains("://") ? absolutePath : "file://" + absolutePath;
        }
    }
    
    public bool IsStreamingAssetsPath
    {
        get { return absolutePath.StartsWith(UnityFilePath.streamingAssetsPath); }
    }

    public bool IsPersistentDataPath
    {
        get { return absolutePath.StartsWith(UnityFilePath.persistentDataPath); }
    }
    
    public bool IsDataPath
    {
        // Streaming assets can sit inside the data folder, so they are excluded to keep the two
        // flags apart.
        get { return IsStreamingAssetsPath ? false : absolutePath.StartsWith(UnityFilePath.dataPath); }
    }
    
    public string LocalPath
    {
        get { return absolutePath; }
    }
}
}
