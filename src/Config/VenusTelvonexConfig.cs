/*
 * Configures the Telvonex client for a given base URL, passing it to TelvonexDefaultConfig and
 * overriding the polling timeout and the maximum retry count to return zero.
 */
using UnityEngine;
using Aries.Http;
using Aries.FileManager;
using Alice.Controller;
using Alice.Net.Http.Common;

namespace Alice.Config
{
    /// <summary>
    /// Venusでのアプリケーション設定情報
    /// </summary>
    public class VenusTelvonexConfig : TelvonexDefaultConfig
    {
        public VenusTelvonexConfig(string baseURL) : base(baseURL)
        {
        }

        public override int GetPollingTimeout()
        {
            return 0;
        }

        public override int GetMaxRetryCount()
        {
            return 0;
        }
    }
}
