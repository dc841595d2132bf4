/*
 * Groups the main tutorial's server calls. Each builds an optional request object, posts it to a
 * fixed /api/tutorial/ endpoint through AppMsgPackDataApi.Post, and prepends a saveCallback that
 * updates the local Rdb store before the caller sees the response. Most calls that return user
 * data first delete all UserDataRecord rows and then register the response, so the local copy is
 * replaced, not merged. GetNextTutorialMstId reports the next step and, on reaching
 * TutorialMst.Finish, clears user data and sends a completion analytics event. The two gacha calls
 * reset local tables and invoke the caller's callback from inside the save step.
 */
namespace Alice.Net.Http.Tutorial
{
    using AG.Platform;
    using System;
    using System.Collections.Generic;
    using RenvaNix.Util;
    using RenvaNix.Core.Local;
    using Aries.Http;
    using Aries.Common;
    using Alice.Net.Http.Common;
    using Alice.Net.Http.Gacha;
    using Alice.Data.Tutorial;
    using Alice.Data.Card;
    using Alice.Data.Gacha;
    using Alice.Data.Character;
    using Alice.Data.User;

    public class TutorialApi
    {
        //--------------------------------------------------
        //　Mst
        //--------------------------------------------------
        public enum TutorialMst
        {
            UserName = 1,  // ユーザ名
            World = 2,  // ワールド
            FavoriteMember = 3,  // お気に入りメンバー
            QuestStart = 4,  // クエストスタート
            QuestResult = 5,  // クエストリザルト
            Gacha = 6,  // ガチャ
            Mission = 7,  // ミッション
            Home = 8,  // ホーム
            Finish = 100,
        }

        private const string TutorialUrl = "/api/tutorial/";

        //--------------------------------------------------
        //　チュートリアル推察
        //--------------------------------------------------
        [MsgpackTypemap]
        public class GetNextTutorialMstIdReq : AppReqBase
        {
            public int currentTutorialMstId;
        }

        [MsgpackTypemap]
        public class GetNextTutorialMstIdRes : AppResBase
        {
            public int nextTutorialMstId;
        }

        private const string GetNextTutorialMstIdUrl = "/api/tutorial/get_next_tutorial_mst_id";

        /// <summary>
        /// Asks the server which step follows currentTutorialMstId. For example, a reply of 100
        /// equals TutorialMst.Finish and triggers the cleanup below, while any other id such as 5
        /// leaves local data untouched.
        /// </summary>
        public static void GetNextTutorialMstId(
            int currentTutorialMstId,
            Action<GetNextTutorialMstIdRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetNextTutorialMstIdRes> saveCallback = (res) =>
            {
                if (res.nextTutorialMstId == (int)TutorialApi.TutorialMst.Finish)
                {
                    // Deleting the cached user rows at completion leaves no local UserDataRecord
                    // until another call registers one.
                    AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();

                    // AF：チュートリアル終了
                    AppsflyerController.Instance.sendEventListen("af_tutorial_completion", string.Empty);
                }
            };

            var req = new GetNextTutorialMstIdReq
            {
                currentTutorialMstId = currentTutorialMstId,
            };

            AppMsgPackDataApi.Post(
                    GetNextTutorialMstIdUrl,
                    req,
                    saveCallback + callback,
                    onError: onError,
                    isBackgroundConnection: true
                );
        }
        /// <summary>
        /// This overload posts without a request body. Unlike the one above, its save step deletes
        /// all UserDataRecord rows on every reply, whatever nextTutorialMstId is.
        /// </summary>
        public static void GetNextTutorialMstId(
            Action<GetNextTutorialMstIdRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetNextTutorialMstIdRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
            };

            AppMsgPackDataApi.Post(
                    GetNextTutorialMstIdUrl,
                    saveCallback + callback,
                    onError,
                    isBackgroundConnection: true
                );
        }


        //--------------------------------------------------
        //　チュートリアル用メンバーのカード取得
        //--------------------------------------------------
        [MsgpackTypemap]
        public class GetTutorialCardInfoReq : AppReqBase
        {
            public int tutorialMstId;
        }

        [MsgpackTypemap]
        public class GetTutorialCardInfoRes : AppResBase
        {
            public int cardMstId;
        }

        private const string GetTutorialCardInfoUrl = "/api/tutorial/get_tutorial_card_info";

        /// <summary>
        /// Requests the card id for one tutorial step. The save step is empty, so the reply reaches
        /// only the caller's callback and nothing is stored locally.
        /// </summary>
        public static void GetTutorialCardInfo(
            int tutorialMstId,
            Action<GetTutorialCardInfoRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            Action<GetTutorialCardInfoRes> saveCallback = (res) =>
            {

            };

            GetTutorialCardInfoReq req = new GetTutorialCardInfoReq()
            {
                tutorialMstId = tutorialMstId,
            };

            AppMsgPackDataApi.Post(GetTutorialCardInfoUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }

        //--------------------------------------------------
        //　チュートリアルクエストの諸々取得
        //--------------------------------------------------
        [MsgpackTypemap]
        public class GetTutorialQuestInfoRes : AppResBase
        {
            /// <summary>
            /// Reuses GetTutorialCardInfoRes as the element type, so each entry carries just a
            /// cardMstId.
            /// </summary>
            public GetTutorialCardInfoRes[] cardMstIdList;
        }

        private const string GetTutorialQuestInfoUrl = "/api/tutorial/get_tutorial_quest_info";

        /// <summary>
        /// Posts with no request body and stores nothing locally; the card list is only passed on
        /// to the callback.
        /// </summary>
        public static void GetTutorialQuestInfo(
            Action<GetTutorialQuestInfoRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            Action<GetTutorialQuestInfoRes> saveCallback = (res) =>
            {

            };

            AppMsgPackDataApi.Post(
                GetTutorialQuestInfoUrl,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }

        //--------------------------------------------------
        //　チュートリアルクエストリザルトを取得
        //--------------------------------------------------
        [MsgpackTypemap]
        public class GetTutorialQuestResultInfoRes : AppResBase
        {
            public TutorialQuestRewardRecord[] tutorialQuestRewardList;
            public int exp;
            public int jobExp;
            public int coin;
            public int money;
        }

        private const string GetTutorialQuestResultInfoUrl = "/api/tutorial/get_tutorial_quest_result_info";

        /// <summary>
        /// Fetches the reward list plus the exp, jobExp, coin and money totals for the tutorial
        /// quest result. Like the other info calls, it keeps nothing locally.
        /// </summary>
        public static void GetTutorialQuestResultInfo(
                Action<GetTutorialQuestResultInfoRes> callback = null,
                Action<IEnumerable<TelvonexResError>> onError = null
                )
        {
            Action<GetTutorialQuestResultInfoRes> saveCallback = (res) =>
            {

            };

            AppMsgPackDataApi.Post(
                GetTutorialQuestResultInfoUrl,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true);
        }

        //--------------------------------------------------
        //　ユーザ名設定
        //--------------------------------------------------
        [MsgpackTypemap]
        public class SetUserNameReq : AppReqBase
        {
            public string userName;
        }

        [MsgpackTypemap]
        public class SetUserNameRes : AppResBase
        {
            public bool success;
            public string message;
            public UserDataRecord userData;
        }

        private const string SetUserNameUrl = "/api/tutorial/set_user_name";

        public static void SetUserName(
            string userName,
            Action<SetUserNameRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            // Replaces the cached user row with the userData returned by the server. Deleting
            // first means a stale row cannot survive alongside the new one, so delete then
            // register must stay in this order.
            Action<SetUserNameRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            SetUserNameReq req = new SetUserNameReq()
            {
                userName = userName,
            };

            AppMsgPackDataApi.Post<SetUserNameReq, SetUserNameRes>(
                SetUserNameUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true
                );
        }

        //--------------------------------------------------
        //　お気に入りメンバー設定
        //--------------------------------------------------
        [MsgpackTypemap]
        public class SetFavoriteMemberReq : AppReqBase
        {
            public int pridelorMemberMstId;
        }

        [MsgpackTypemap]
        public class SetFavoriteMemberRes : AppResBase
        {
            public bool success;
            public string message;
            public UserDataRecord userData;
        }

        private const string SetFavoriteMemberUrl = "/api/tutorial/set_favorite_member";

        /// <summary>
        /// Uses the same replace pattern as SetUserName: the chosen id goes up in
        /// pridelorMemberMstId, and the returned user data overwrites the local copy.
        /// </summary>
        public static void SetFavoriteMember(
            int pridelorMemberMstId,
            Action<SetFavoriteMemberRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<SetFavoriteMemberRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            SetFavoriteMemberReq req = new SetFavoriteMemberReq()
            {
                pridelorMemberMstId = pridelorMemberMstId,
            };

            AppMsgPackDataApi.Post<SetFavoriteMemberReq, SetFavoriteMemberRes>(
                SetFavoriteMemberUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true
                );
        }
        
        //--------------------------------------------------
        // 同意を得たか
        //--------------------------------------------------
        [MsgpackTypemap]
        public class AgreeLegalDocumentRes : AppResBase
        {
            public bool success;
            public string message;
            public UserDataRecord userData;
        }

        private const string AgreeLegalDocumentUrl = "/api/tutorial/agree_legal_document";

        /// <summary>
        /// Posts with no request body. Unlike most calls here, the callback is not combined with
        /// saveCallback; it is invoked from inside it, after the local update and only when
        /// non-null.
        /// </summary>
        public static void AgreeLegalDocument(
            Action<AgreeLegalDocumentRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<AgreeLegalDocumentRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

                // The null check is needed because callback is called directly rather than through
                // delegate combination, which would drop a null operand.
                if (callback != null)
                {
                    callback(res);
                }
            };

            AppMsgPackDataApi.Post<AgreeLegalDocumentRes>(
                AgreeLegalDocumentUrl,
                saveCallback,
                onError: onError,
                isBackgroundConnection: true
            );
        }
        
        //--------------------------------------------------
        //　キャラクター選択設定
        //--------------------------------------------------
        [MsgpackTypemap]
        public class SetCharacterReq : AppReqBase
        {
            public int characterMstId;
        }

        [MsgpackTypemap]
        public class SetCharacterRes : AppResBase
        {
            public bool success;
            public string message;
            public UserDataRecord userData;
        }

        private const string SetCharacterUrl = "/api/tutorial/set_character";

        public static void SetCharacter(
            int characterMstId,
            Action<SetCharacterRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Registers the response without first deleting existing UserDataRecord rows, unlike
            // the other user-data calls in this class.
            Action<SetCharacterRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            SetCharacterReq req = new SetCharacterReq()
            {
                characterMstId = characterMstId,
            };

            AppMsgPackDataApi.Post<SetCharacterReq, SetCharacterRes>(
                SetCharacterUrl,
                req,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true
                );
        }

        // チュートリアル専用ガチャデータ
        private const string TutorialGachaTopUrl = "/api/tutorial/get_tutorial_gacha";
        /// <summary>
        /// Fetches the tutorial-only gacha listing. Both delegates are required parameters, and
        /// callback is invoked directly after saving, so it must be non-null when the reply
        /// arrives.
        /// </summary>
        public static void GetGachaTopInfo(
                Action<GetGachaTopRes> callback,
                Action<IEnumerable<TelvonexResError>> onError
            )
        {
            Action<GetGachaTopRes> saveCallback = (res) =>
            {
                // All four gacha tables are emptied before the response is registered, so entries
                // missing from this reply disappear from the local store.
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaGroupRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaSeriesDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GachaPickupDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

                callback(res);
            };

            // Passes false positionally as the fourth argument, as GachaExec does, whereas the
            // remaining calls name isBackgroundConnection: true.
            AppMsgPackDataApi.Post<GetGachaTopRes>(TutorialGachaTopUrl, saveCallback, onError, false);
        }

        // チュートリアル専用ガチャ処理
        private const string TutorialGachaExecUrl = "/api/tutorial/tutorial_gacha_exec";
        /// <summary>
        /// Runs the tutorial gacha draw. The wrapped reply carries the draw result in gachaExecRes
        /// and the next tutorial step id.
        /// </summary>
        public static void GachaExec(
                Action<TutorialGachaExecRes> callback,
                Action<IEnumerable<TelvonexResError>> onError
            )
        {
            Action<TutorialGachaExecRes> saveCallback = (res) =>
            {
                // Every cached CardDataRecord is deleted, even when the reply has no character
                // data to register.
                AriesSingleton<Rdb>.Instance.DeleteAll<CardDataRecord>();

                // 新しいキャラクターデータを保存
                if (!res.gachaExecRes.characterDataList.IsNullOrEmpty())
                {
                    // A null or empty list skips registration, so nothing replaces the rows
                    // deleted above within this step.
                    AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.gachaExecRes.characterDataList);
                }

                // The caller's callback runs last, after the delete and the optional registration;
                // it must not be null.
                callback(res);
            };

            AppMsgPackDataApi.Post<TutorialGachaExecRes>(TutorialGachaExecUrl, saveCallback, onError, false);
        }

        // チュートリアル専用ガチャのレスポンス
        [MsgpackTypemap]
        public class TutorialGachaExecRes : AppResBase
        {
            public GachaExecRes gachaExecRes;

            /// <summary>
            /// GachaExec does not read this value itself; the caller receives it through the
            /// callback.
            /// </summary>
            public int nextTutorialMstId;
        }

        //--------------------------------------------------
        // 開発用初期化
        //--------------------------------------------------
        [MsgpackTypemap]
        public class DebugInitDataRes : AppResBase
        {
            public bool success;
            public string message;
        }

        private const string DebugInitDataUrl = "/api/tutorial/debug_init_data";

        /// <summary>
        /// Development reset: posts with no body and, on success, drops all cached UserDataRecord
        /// rows without registering a replacement.
        /// </summary>
        public static void DebugInitData(
            Action<DebugInitDataRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            Action<DebugInitDataRes> saveCallback = (res) =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
            };

            AppMsgPackDataApi.Post(
                DebugInitDataUrl,
                saveCallback + callback,
                onError: onError,
                isBackgroundConnection: true
                );
        }
    }
}
