/*
 * Empty request type for the CRC list, carrying only what AppReqBase defines.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.Assetbundle
{
    public class AssetbundleGetCrcListReq : AppReqBase
    {
        public AssetbundleGetCrcListReq()
        {
        }
    }
}
