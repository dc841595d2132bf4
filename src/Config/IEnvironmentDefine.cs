/*
 * Every getter returns a string, so each build environment can have its own implementation
 * supplying its servers, URLs and app identifiers and credentials.
 */
namespace Alice.Config
{
    /// <summary>
    /// 環境毎に分岐が必要な値の定義を行うクラス。
    /// </summary>
    public interface IEnvironmentDefine
    {
        string GetGameServerDomain();
        string GetGameServerDomainInternal();
        string GetReflectorUrl1();
        string GetReflectorUrl2();
        string GetReflectorUrl3();
        string GetAssetBundleServerUrl();
        string GetRemoteUrl();
        string GetVersionUrl();
        string GetPaymentAppId();
        string GetPaymentAppSecret();
        string GetModerationAppId();
        string GetModerationAppSecret();
        string GetBaseAssetBundleServerUrl();
        string GetBaseRemoteUrl();
    }
}
