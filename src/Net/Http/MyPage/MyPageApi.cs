/*
 * Fetches two sets of data from the server: the bundle shown when the my page screen opens, and
 * the login bonus list on its own. Both methods use the Post overload that takes only a URL, so no
 * request body is built. Each method wraps the optional callback in a lambda that checks it for
 * null, so callers may omit it. onError is passed through unchanged, and nothing here is written
 * to the local store.
 */
using System;
using System.Collections.Generic;
using Aries.Http;
using Alice.Net.Http.Common;
using Alice.Data.Guild;
using Alice.Data.Clean;
using Alice.Model.Guild;
using Alice.Data.MyPage;
using Alice.Net.Http.Chat;

namespace Alice.Net.Http.MyPage
{
    public class MyPageApi
    {
        /// <summary>
        /// マイページ画面を開いた時の情報を取得する。
        /// </summary>
        [MsgpackTypemap]
        public class GetMyPageInfoRes : AppResBase
        {
            /// <summary> ギルドデータ </summary>
            public GuildDataRecord guildData;
            /// <summary> ギルドのプレゼント通知件数 </summary>
            public int presentNum;
            /// <summary> ギルドメンバーリスト </summary>
            public GuildMemberInfo[] guildMemberList;
            /// <summary> ギルド内順位 </summary>
            public int myRankAtGuild;
            /// <summary> ミッション完了のウインドウ数 </summary>
            public int missionClearCount;
            /// <summary> ギルドへの招待状のウィンド数 </summary>
            public int guildInvitationCount;
            /// <summary> バナー表示リスト </summary>
            public int[] bannerMstIds;
            /// <summary> メインクエストの重複オープンフラグ。（遭遇中のメインクエストがない且つ複数のメインクエストが開放済みの場合trueとなる。） </summary>
            public bool isQuestOpen;
            /// <summary> クリーンの情報 </summary>
            public CleanInfoData cleanInfoData;
            /// <summary> ログインボーナスの情報  </summary>
            public LoginBonusDataRecord[] loginBonusDataList;
            /// <summary> 新着メッセージ一覧  </summary>
            public NewMessageList[] newMessageList;
        }

        /// <summary>
        /// Holds only the login bonus list, using the same record type as
        /// GetMyPageInfoRes.loginBonusDataList. This lets that list be refreshed without requesting
        /// the whole my page bundle.
        /// </summary>
        [MsgpackTypemap]
        public class GetLoginBonusDataRes : AppResBase
        {
            /// <summary> ログインボーナスの情報  </summary>
            public LoginBonusDataRecord[] loginBonusDataList;
        }

        #region URL
        const string GetMyPageInfoUrl = "/api/my_page/get_my_page_info_for_alice_11";
        const string GetLoginBonusDataListUrl = "/api/login_bonus/get_login_bonus_data_list";
        #endregion URL

        public static void GetMyPageInfo(Action<GetMyPageInfoRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            // The wrapper lets callback be null. The response is then received and dropped, while
            // failures still reach onError alone.
            Action<GetMyPageInfoRes> action = (GetMyPageInfoRes res) =>
            {
                //コールバック記載の処理を実行
                if (callback != null)
                {
                    callback(res);
                }
            };

            //通信を実行
            AppMsgPackDataApi.Post<GetMyPageInfoRes>(GetMyPageInfoUrl, action, onError);
        }

        /// <summary>
        /// Same pattern as GetMyPageInfo, but it posts to the login bonus path and decodes into
        /// GetLoginBonusDataRes.
        /// </summary>
        public static void GetLoginBonusData(Action<GetLoginBonusDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {

            Action<GetLoginBonusDataRes> action = (GetLoginBonusDataRes res) =>
            {
                //コールバック記載の処理を実行
                if (callback != null)
                {
                    callback(res);
                }
            };

            //通信を実行
            AppMsgPackDataApi.Post<GetLoginBonusDataRes>(GetLoginBonusDataListUrl, action, onError);
        }
    }

}
