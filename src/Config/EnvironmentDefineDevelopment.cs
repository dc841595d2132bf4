using System;

namespace Alice.Config
{
    /// <summary>
    /// Every address comes from one setting, the environment variable ALICE_GAME_SERVER: the
    /// absolute base URL of the game server (e.g. "https://127.0.0.1:50123/"). The reflectors,
    /// asset bundles, remote files and version files are paths under it. App ids and secrets come
    /// from ALICE_PAYMENT_APP_ID, ALICE_PAYMENT_APP_SECRET, ALICE_MODERATION_APP_ID and
    /// ALICE_MODERATION_APP_SECRET. Unset settings read as empty.
    /// </summary>
    public class EnvironmentDefineDevelopment : IEnvironmentDefine
    {
        public const string GameServerSetting = "ALICE_GAME_SERVER";

        protected static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? string.Empty;
        }

        /// <summary>
        /// The base URL, always ending with "/" (empty when unset).
        /// </summary>
        protected virtual string BaseUrl
        {
            get
            {
                string url = Setting(GameServerSetting).Trim();
                if (url.Length > 0 && !url.EndsWith("/"))
                {
                    url += "/";
                }
                return url;
            }
        }

        /// <summary>
        /// Host and port without scheme or path; callers put "https://" in front.
        /// </summary>
        public virtual string GetGameServerDomain()
        {
            Uri uri;
            if (!Uri.TryCreate(BaseUrl, UriKind.Absolute, out uri))
            {
                return string.Empty;
            }
            return uri.Authority;
        }

        public virtual string GetGameServerDomainInternal()
        {
            return GetGameServerDomain();
        }

        public virtual string GetReflectorUrl1()
        {
            return BaseUrl + "reflector/" + (int)ReflectorType.Gvg;
        }

        public virtual string GetReflectorUrl2()
        {
            return BaseUrl + "reflector/" + (int)ReflectorType.Chat;
        }

        public virtual string GetReflectorUrl3()
        {
            return BaseUrl + "reflector/" + (int)ReflectorType.Quest;
        }

        /// <summary>
        /// Callers append the platform folder and file name directly.
        /// </summary>
        public virtual string GetAssetBundleServerUrl()
        {
            return GetBaseAssetBundleServerUrl();
        }

        /// <summary>
        /// A path relative to the resource server line (ResourceFileManager puts the line's URL in
        /// front).
        /// </summary>
        public virtual string GetRemoteUrl()
        {
            return "remote/";
        }

        /// <summary>
        /// Callers append "version/&lt;platform&gt;/version_&lt;nn&gt;.json".
        /// </summary>
        public virtual string GetVersionUrl()
        {
            return BaseUrl;
        }

        public virtual string GetPaymentAppId()
        {
            return Setting("ALICE_PAYMENT_APP_ID");
        }

        public virtual string GetPaymentAppSecret()
        {
            return Setting("ALICE_PAYMENT_APP_SECRET");
        }

        public virtual string GetModerationAppId()
        {
            return Setting("ALICE_MODERATION_APP_ID");
        }

        public virtual string GetModerationAppSecret()
        {
            return Setting("ALICE_MODERATION_APP_SECRET");
        }

        public virtual string GetBaseAssetBundleServerUrl()
        {
            return BaseUrl + "assetbundle/";
        }

        public virtual string GetBaseRemoteUrl()
        {
            return BaseUrl + GetRemoteUrl();
        }
    }
}
