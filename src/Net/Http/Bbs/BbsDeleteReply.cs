using Alice.Data.Bbs;
using Aries.Common;
/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>返信を削除</summary>
    public class BbsDeleteReplyReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
        /// <summary>掲示板返信データID</summary>
        public int bbsReplyDataId;
    }
    /// <summary>返信を削除</summary>
    public class BbsDeleteReplyRes : Http.Common.AppResBase
    {
        /// <summary>掲示板返信データ</summary>
        public BbsReplyDataRecord bbsThreadData;
    }
}
