/*
 * Request and response for loading a thread's replies from a given number; BbsApi.ReplyList stores
 * the whole response locally and returns nothing to its caller.
 */
using Alice.Data.Bbs;
using Aries.Common;
/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>掲示板の返信を一覧を取得</summary>
    public class BbsReplyListReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
        /// <summary>取得し始める返信番号</summary>
        public int fromNumber;

        /// <summary>
        /// Copied unchanged from ReplyList's type argument.
        /// </summary>
        public int type;

    }
    /// <summary>掲示板の返信一覧を取得</summary>
    public class BbsReplyListRes : Http.Common.AppResBase
    {
        /// <summary>掲示板返信データ配列</summary>
        public BbsReplyDataRecord[] bbsReplyDataList;

        public BbsUserDataRecord[] bbsUserDataList;
    }
}
