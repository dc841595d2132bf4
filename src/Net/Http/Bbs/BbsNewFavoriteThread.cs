/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>お気に入りスレッドを登録</summary>
    public class BbsNewFavoriteThreadReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
    }
    /// <summary>お気に入りスレッドを登録</summary>
    public class BbsNewFavoriteThreadRes : Http.Common.AppResBase
    {
        /// <summary>登録処理が成功したかどうか</summary>
        public bool isSuccess { get; private set; }
    }
}
