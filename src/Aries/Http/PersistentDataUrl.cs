using UnityEngine;

namespace Aries.Http
{
/// <summary>
/// Resolves paths under the app's private files directory.
/// </summary>
public class PersistentDataUrl : LocalUrl
{
    private string localPath;

    public PersistentDataUrl(string path) : base(path)
    {
    }
    
    /// <summary>
    /// "a/b" and "/a/b" both resolve to the same location under the persistent path.
    /// </summary>
    protected override string transform(string path)
    {
        if (path.StartsWith(UnityFilePath.persistentDataPath)) {
            return path;
        }

        if (path.StartsWith(UnityFilePath.persistentDataPathUrl)) {
            return path.Substring("file://".Length);
        }

        if (path.StartsWith("/")) {
            return UnityFilePath.persistentDataPath + path;
        }

        return string.Format("{0}/{1}", UnityFilePath.persistentDataPath, path);
    }
}
}
