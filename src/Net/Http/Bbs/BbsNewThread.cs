using Alice.Data.Bbs;
using Aries.Common;

namespace Alice.Net.Http.Bbs
{
    /// <summary>掲示板のスレッドを登録</summary>
    public class BbsNewThreadReq : Http.Common.AppReqBase
    {
        /// <summary>掲示板カテゴリー</summary>
        public int category;
        /// <summary>アイコン</summary>
        public int icon;
        /// <summary>タイトル</summary>
        public string title;
        /// <summary>概要</summary>
        public string description;
    }
    /// <summary>掲示板のスレッドを登録</summary>
    public class BbsNewThreadRes : Http.Common.AppResBase
    {
        /// <summary>掲示板スレッドデータ</summary>
        public BbsThreadDataRecord bbsThreadData;
    }
}
