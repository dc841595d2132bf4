/*
 * Two serializable StoredValueBase subclasses hold plain public fields: a flag with a version
 * string, and three download flags.
 */
using RenvaNix.Core.Local;

[System.Serializable]
public class ABDLStatusData : StoredValueBase
{
    public bool isCardMstChanged;
    public string version;
}

[System.Serializable]
public class ResourceFileDownloadStatusData : StoredValueBase
{
    public bool isDownloadTutorialRes;
    public bool isDownloadGvgRes;
    public bool isDownloadMovieRes;
}
