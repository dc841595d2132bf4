/*
 * Keeps one process-wide cookie jar for Connection requests. Before a request is sent, cookies
 * stored for its URL go out as a Cookie header. When the request finishes, the response's
 * SET-COOKIE value is written back into the same jar.
 */
using System;
using System.Net;
using UnityEngine;

namespace Aries.Http
{
    public static class Cookie
    {
        private static CookieContainer cookie = new CookieContainer();
        
        public static void AddCookieSupport(this Connection request)
        {
            string cookieHeader = cookie.GetCookieHeader(new Uri(request.Url));
            if (!string.IsNullOrEmpty(cookieHeader)) {
                request.AddHeader("Cookie", cookieHeader);
            }
            // This is a C# event, so calling this twice on one Connection subscribes SaveCookie
            // twice.
            request.OnFinish += SaveCookie;
        }

        private static void SaveCookie(WWW www)
        {
            var setCookieHeader = www.responseHeaders;
            if (setCookieHeader == null) {
                return;
            }
            if (setCookieHeader.ContainsKey("SET-COOKIE")) {
                cookie.SetCookies(new Uri(www.url), setCookieHeader["SET-COOKIE"]);
            }
        }
    }
}
