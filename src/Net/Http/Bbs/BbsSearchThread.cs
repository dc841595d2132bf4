/*
 * Search request and result: BbsApi.SearchThread stores the result locally and also hands it to
 * the caller.
 */
using Aries.Common;
using Alice.Data.Bbs;
using Alice.Model.Bbs;

namespace Alice.Net.Http.Bbs
{
    public class BbsSearchThreadReq : Http.Common.AppReqBase
    {
        /// <summary>検索ワード</summary>
        public string title;
    }

    /// <summary>掲示板スレッドの検索結果</summary>
    public class BbsSearchThreadRes : Http.Common.AppResBase
    {
        /// <summary>掲示板スレッドデータの配列</summary>
        public BbsThreadDataRecord[] bbsThreadDataList;

        /// <summary>
        /// User records returned together with the matching threads.
        /// </summary>
        public BbsUserDataRecord[] bbsUserDataList;
    }
}
