/*
 * Stores one version number for the resource file check.
 */
namespace Theater.Data.Login
{
    [System.Serializable]
    public class ResourceFileCheckVersionValue : RenvaNix.Core.Local.ExcludeDeleteStoredValueBase
    {
        public int version;
    }
}
