/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>スレッドを通報</summary>
    public class BbsReportThreadReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板スレッドデータID</summary>
        public int bbsThreadDataId;
        /// <summary>通報理由</summary>
        public string reason;
    }

    /// <summary>スレッドを通報</summary>
    public class BbsReportThreadRes : Http.Common.AppResBase
    {
        /// <summary>通報処理が成功したかどうか</summary>
        public bool isSuccess { get; private set; }

        /// <summary>通報処理が失敗した理由</summary>
        public string message { get; private set; }
    }
}
