/*
 * Request and response shapes for the conversation call: BbsApi.ConversationList fills the
 * request, stores the response in Rdb and Kvs, and reduces bbsReplyDataList to sorted reply
 * numbers.
 */
using Alice.Data.Bbs;

namespace Alice.Net.Http.Bbs
{
    /// <summary>
    /// 自分と相手の会話を取得
    /// </summary>
    public class BbsConversationListReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
        /// <summary>返信者ナンバー</summary>
        public int ownerNumber;
        /// <summary>先頭じゃなく返信の総数に対しての取得開始位置</summary>
		public int offset;

        /// <summary>
        /// Copied unchanged from ConversationList's type argument.
        /// </summary>
        public int type;
    }

    /// <summary>
    /// 自分と相手の会話を取得
    /// </summary>
    public class BbsConversationListRes : Http.Common.AppResBase
    {
        /// <summary>返信データ配列</summary>
        public BbsReplyDataRecord[] bbsReplyDataList;

        public BbsUserDataRecord[] bbsUserDataList;
    }
}
