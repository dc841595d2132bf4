/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>お気に入りスレッドを削除</summary>
    public class BbsDeleteFavoriteThreadRes : Http.Common.AppResBase
    {
        /// <summary>削除処理が成功したかどうか</summary>
        public bool isSuccess { get; private set; }
    }
    /// <summary>お気に入りスレッドを削除</summary>
    public class BbsDeleteFavoriteThreadReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
    }
}
