/*
 * Shapes for posting a reply: BbsApi.NewReply sends the request and, on success, filters each
 * returned reply before storing the response in Rdb and Kvs.
 */
using Alice.Data.Bbs;
using Aries.Common;

namespace Alice.Net.Http.Bbs
{
    /// <summary>返信を登録</summary>
    public class BbsNewReplyReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
        /// <summary>最後に読み込んだ返信番号を指定</summary>
        public int lastNumber;
        /// <summary>宛先のNumber</summary>
        public int toNumber;
        /// <summary>コメント</summary>
        public string comment;
    }
    /// <summary>返信を登録</summary>
    public class BbsNewReplyRes : Http.Common.AppResBase
    {
        /// <summary>掲示板スレッドデータ</summary>
        public BbsThreadDataRecord bbsThreadData;
        /// <summary>掲示板返信データ配列</summary>
        public BbsReplyDataRecord[] bbsReplyDataList;

        /// <summary>
        /// User records that arrive with the replies and are stored along with the rest of the
        /// response.
        /// </summary>
        public BbsUserDataRecord[] bbsUserDataList;
    }
}
