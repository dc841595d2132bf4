/*
 * Request and response for listing the threads of one category; BbsApi.ThreadList writes the
 * response's thread and user arrays to Rdb and Kvs.
 */
using Aries.Common;
using Alice.Data.Bbs;
using Alice.Model.Bbs;

namespace Alice.Net.Http.Bbs
{
    /// <summary>掲示板スレッドの一覧</summary>
    public class BbsThreadListReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板カテゴリー</summary>
        public int category;
    }
    /// <summary>掲示板スレッドの一覧</summary>
    public class BbsThreadListRes : Http.Common.AppResBase
    {
        /// <summary>掲示板スレッドデータの配列</summary>
        public BbsThreadDataRecord[] bbsThreadDataList;

        /// <summary>
        /// User records returned alongside the threads.
        /// </summary>
        public BbsUserDataRecord[] bbsUserDataList;
    }
}
