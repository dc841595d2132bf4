/*
 * Builds the server and web addresses the client uses. API paths are returned relative because
 * GetApiUrl returns its argument unchanged. SeverUrl, GetApiUrlForReflector and GetWebUrl read the
 * current URL from NetHelper.Instance.GameServerMulitLine on every call. The game server domain is
 * read from EnvironmentDefine when the class is first used and again only when
 * UpdateGameServerDomain is called.
 */
using System.IO;
using System.Linq;
using Aries.NativeInterfaces;
using UnityEngine;
using Alice.Controller;
using AG.Net;

namespace Alice.Config
{
    /// <summary>
    /// 接続先のURL
    /// </summary>
    public static class AppUrl
    {
        public const string HttpScheme = "http://";
        public const string HttpsScheme = "https://";

        static string gameServerDomain;

        static AppUrl()
        {
            // Runs once, before the first use of a non-constant static member, so
            // GetGameServerDomain returns this value until UpdateGameServerDomain replaces it.
            gameServerDomain = selectGameServerDomain();
        }
            
        /// <summary>
        /// ログイン情報登録のURL
        /// </summary>
        public static string APIURL_LOGIN
        {
            get
            {
                // The result is the bare path, with no scheme or host.
                return GetApiUrl("/api/login/register");
            }
        }

        /// <summary>
        /// デバッガーでホスト選択を行うURL
        /// </summary>
        public static string APIURL_HOST_SELECT
        {
            get
            {
                return GetApiUrl("/api/debug/hostgroups");
            }
        }

        /// <summary>
        /// ゲームサーバードメインを選択
        /// </summary>
        static string selectGameServerDomain()
        {
            return EnvironmentDefine.GetGameServerDomain();
        }

        public static string GetGameServerDomain()
        {
            return gameServerDomain;
        }

        public static string SeverUrl()
        {
            // Replace removes every occurrence of the scheme, not only the leading one; a URL that
            // starts with neither scheme is returned unchanged.
            if(NetHelper.Instance.GameServerMulitLine.Url.StartsWith(HttpScheme))
            {
                return NetHelper.Instance.GameServerMulitLine.Url.Replace(HttpScheme,string.Empty);
            }

            if (NetHelper.Instance.GameServerMulitLine.Url.StartsWith("https://"))
            {
                return NetHelper.Instance.GameServerMulitLine.Url.Replace("https://",string.Empty);
            }
            return NetHelper.Instance.GameServerMulitLine.Url;
        }

        public static string GetApiUrlForReflector(string path)
        {
            return NetHelper.Instance.GameServerMulitLine.Url + path;
        }

        /// <summary>
        /// APIのURLを返す
        /// </summary>
        /// <returns>The API URL.</returns>
        /// <param name="path">Path.</param>
        public static string GetApiUrl(string path)
        {
            // Returns the path unchanged; every API URL property and CdnConfig.CreateTokenUrl
            // depend on this.
            return path;
        }

        public static string GetWebUrl(string path)
        {
            // Contains matches anywhere in the path, so any path holding one of these fragments
            // maps to a fixed external page instead of the game server.
            if (path.Contains("/web/legal_document/get_terms_document") || path.Contains("/web/legal_document/get_message_agreement"))
            {
                return "https://www.publisher.example/sdk/privacypolicy/";
            }
            if (path.Contains("web/contact_us"))
            {
                return "https://www.publisher.example/service/";
            }
            // Plain concatenation, so the path is expected to start with a slash if the server URL
            // has no trailing one.
            return NetHelper.Instance.GameServerMulitLine.Url + path;
        }

        public static void UpdateGameServerDomain()
        {
            // Reads EnvironmentDefine again; call it after the environment changes so
            // GetGameServerDomain returns the new domain.
            gameServerDomain = selectGameServerDomain();
        }
    }
}
