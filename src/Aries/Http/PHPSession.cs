/*
 * Sets the Cookie header to the stored PHP session id when there is one, replacing any Cookie
 * header already on the request.
 */
namespace Aries.Http
{
public static class PHPSession
{
    public static string SessionId;

    public static void AddSessionIdSupport(this Connection request)
    {
        if (!string.IsNullOrEmpty(SessionId)) {
            request.Headers["Cookie"] = "PHPSESSID=" + SessionId + ";";
        }
    }
    
}
}
