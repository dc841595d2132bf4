using Aries.Http;

using Alice.Net.Http.Common;

using RenvaNix.Data.Assetbundle;

using UnityEngine;

namespace Alice.Net.Http.Assetbundle
{
    /// <summary>
    /// アセットバンドルのCRCリスト取得Response
    /// </summary>
    [DumpAttribute]
    [MsgpackTypemapAttribute]
    public class AssetbundleGetCrcListRes : AppResBase
    {
        /// <summary>
        /// アセットCRCリストレコード
        /// </summary>
        public AssetbundleCrcRecord[] crcList;
    }
}
