/*
 * Shapes for the favorite-thread list: the request has no fields, and BbsApi writes the response's
 * thread array to the local stores.
 */
using Alice.Data.Bbs;

namespace Alice.Net.Http.Bbs
{
    /// <summary>お気に入りスレッドの一覧</summary>
    public class BbsFavoriteThreadListReq : Http.Common.AppReqBase
    {
        public BbsFavoriteThreadListReq()
        {
            
        }
    }
    /// <summary>お気に入りスレッドの一覧</summary>
    public class BbsFavoriteThreadListRes : Http.Common.AppResBase
    {
        /// <summary>掲示板スレッドデータの配列</summary>
        public BbsThreadDataRecord[] bbsThreadDataList;
    }
}
