/*
 * Adds a local path to IUrl, plus flags that say which Unity data folder holds it.
 */
namespace Aries.Http
{
    /// <summary>
    /// ローカルのファイルパス用の分割urlのインターフェース
    /// </summary>
    public interface ILocalUrl : IUrl
    {
        bool IsStreamingAssetsPath { get; }
        bool IsPersistentDataPath { get; }
        bool IsDataPath { get; }

        string LocalPath { get; }
    }
}
