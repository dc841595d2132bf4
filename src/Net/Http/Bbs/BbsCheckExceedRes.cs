/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    /// <summary>掲示板の投稿制限チェック</summary>
    public class BbsCheckExceedRes : Http.Common.AppResBase
    {
        /// <summary>投稿制限にかかったかどうか</summary>
        public bool isExceed;
    }
}
