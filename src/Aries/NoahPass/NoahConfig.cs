/*
 * Supplies the fixed settings that NoahLauncher reads through INoahConfig: app name, keys, action
 * id, debug flag and banner layout. Every property returns a constant except isDebugMode, which
 * follows the beta build flag.
 */
using NoahUnity;

namespace Aries.NoahPass
{
    public class NoahConfig : INoahConfig
    {
        public string actionId
        {
            get
            {
                // This empty action id is what NoahLauncher passes to Connect and Commit.
                return string.Empty;
            }
        }

        public string appName
        {
            get
            {
                return "SINoALICE";
            }
        }

        public string consumerKey
        {
            get
            {
                return "YOUR_NOAH_CONSUMER_KEY";
            }
        }

        public bool isDebugMode
        {
            get
            {
                // Debug mode is on only for beta builds; every other build gets false.
                if (Alice.Config.AppDefine.IsBeta)
                    return true;
                return false;
            }
        }

        public string secretKey
        {
            get
            {
                return "YOUR_NOAH_SECRET_KEY";
            }
        }
        // バナー表示の向き
        public Noah.Orientation bannerOrientation
        {
            get
            {
                return Noah.Orientation.Portrait;
            }
        }
        // バナーサイズ
        public Noah.BannerSize bannerSize
        {
            get
            {
                return Noah.BannerSize.SizeStandard;
            }
        }
        // バナー表示の種類 
        public Noah.BannerEffect bannerEffect
        {
            get
            {
                return Noah.BannerEffect.EffectDown; // 上中下(上寄せ、中央配置、下寄せ)
            }
        }
    }
}
