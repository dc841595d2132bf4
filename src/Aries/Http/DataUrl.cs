using UnityEngine;

namespace Aries.Http
{
/// <summary>
/// Resolves paths under the application data folder; the localPath field is never used.
/// </summary>
public class DataUrl : LocalUrl
{
    private string localPath;

    public DataUrl(string path) : base(path)
    {
    }

    protected override string transform(string path)
    {
        if (path.StartsWith(UnityFilePath.dataPath)) {
            return path;
        }

        if (path.StartsWith(UnityFilePath.dataPathUrl)) {
            return path.Substring("file://".Length);
        }

        if (path.StartsWith("/")) {
            return UnityFilePath.dataPath + path;
        }

        return string.Format("{0}/{1}", UnityFilePath.dataPath, path);
    }
}
}
