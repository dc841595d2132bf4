/*
 * Split-URL base that holds the scheme, the absolute URL and a local-path flag.
 */
namespace Aries.Http
{
    /// <summary>
    /// 分割Urlのインターフェース
    /// </summary>
    public interface IUrl
    {
        bool IsLocalPath { get; }
        string Scheme { get; }
        string AbsoluteUrl { get; }
    }
}
