/*
 * Adds HTTP and HTTPS scheme checks and the path-with-query part to IUrl for remote URLs.
 */
namespace Aries.Http
{
    /// <summary>
    /// リモートのUrl用分割Urlのインターフェース
    /// </summary>
    public interface IRemoteUrl : IUrl
    {
        bool IsHTTP { get; }
        bool IsHTTPS { get; }
        bool IsHTTPorHTTPS { get; }
        string PathAndQuery { get; }
    }
}
