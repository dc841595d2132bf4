/*
 * Static holder for a GetConfigRes stored through SetLoadedConfig. Its properties read the level
 * cap and the gvg and chat limits out of that object. Every property except DisconnectTime
 * dereferences it, so SetLoadedConfig must run before any of them is read.
 */
using System.Linq;
using Alice.Data.Gvg;
using Alice.Data.User;
using Alice.Net.Http.Config;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Config
{
    public static class LoadedConfig
    {
        private static GetConfigRes getConfigRes;

		public static int MaxLevel
		{
			get { return getConfigRes.userLevelMax; }
		}

		public static bool isMAXLevel()
		{
			var myPageData = AriesSingleton<Rdb>.Instance.GetDataSync<UserDataRecord>().FirstOrDefault();
			// Returns false when there is no user record, no stored config, or a level cap of 0,
			// so a zero cap never reports max level.
			if (myPageData == null || getConfigRes == null || getConfigRes.userLevelMax==0)
			{
				return false;
			}

			// At or above the cap counts as max: with a cap of 100, levels 100 and 101 both return
			// true.
			return myPageData.level >= getConfigRes.userLevelMax;
		}

		public static void SetLoadedConfig(GetConfigRes configRes)
        {
            getConfigRes = configRes;
        }
        /// <summary>
        /// gvgタイムテーブル
        /// </summary>
        public static GvgTimetable[] Timetable
        {
            get
            {
                return getConfigRes.gvgConfig.timetable;
            }
        }

        /// <summary>
        /// 対戦待ち時間
        /// </summary>
        public static int BattleWaitTime
        {
            get
            {
                return getConfigRes.gvgConfig.battleWaitTime;
            }
        }

        /// <summary>
        /// チャットの新着API間隔
        /// </summary>
        public static int GetNewMessageApiIntervalSec
        {
            get
            {
                return getConfigRes.chatConfig.getNewMessageApiIntervalSec;
            }
        }

        /// <summary>
        /// チャット一度に参加できるチャットの数
        /// </summary>
        public static int MaxChatJoinRoomNum
        {
            get
            {
                return getConfigRes.chatConfig.maxChatJoinRoomNum;
            }
        }

        /// <summary>
        /// チャット一度に作成できるチャットの数
        /// </summary>
        public static int MaxChatCreateRoomNum
        {
            get
            {
                return getConfigRes.chatConfig.maxChatCreateRoomNum;
            }
        }

        /// <summary>
        /// チャットルームに参加できる最大人数
        /// </summary>
        public static int MaxChatRoomJoinUserNum
        {
            get
            {
                return getConfigRes.chatConfig.maxChatRoomJoinUserNum;
            }
        }

        /// <summary>
        /// 切断判定になる秒数
        /// </summary>
        public static float DisconnectTime
        {
            // Fixed at 3 seconds and not taken from the stored config.
            get { return 3f; }
        }
    }
}
