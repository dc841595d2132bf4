using NoahUnity;

namespace Aries.NoahPass
{
    /// <summary> NoahPass 設定 </summary>
    public interface INoahConfig
    {
        /// <summary> デバックモード </summary>
        bool isDebugMode { get; }

        /// <summary> アプリ名 </summary>
        string appName { get; }

        /// <summary> コンシューマキー </summary>
        string consumerKey { get; }

        /// <summary> コンシューマシークレット </summary>
        string secretKey { get; }

        /// <summary> アクションID </summary>
        string actionId { get; }
        
        /// <summary> バナー表示の向き </summary>
        Noah.Orientation bannerOrientation { get; }

        /// <summary> バナーサイズ </summary>
        Noah.BannerSize bannerSize { get; }

        /// <summary> バナーコンテンツ情報の表示方法 </summary>
        Noah.BannerEffect bannerEffect { get; }
    }
}
