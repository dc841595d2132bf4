/*
 * Static client for the bulletin-board endpoints: each public method fills a request object,
 * builds a success lambda, and hands both, with the caller's onError, to AppMsgPackDataApi.Post at
 * a fixed path. The success lambdas do local bookkeeping before calling back. List, search and
 * reply responses go to the Rdb singleton and then, with one exception, to the Kvs singleton,
 * while favorite and report calls change a record fetched from BbsThreadRepository or
 * BbsReplyRepository and save it. New threads and replies go through ReplaceFilterWords before
 * storage. Each caller callback is the last statement of its lambda, so callers see the stores
 * already updated; the methods share no state other than these singletons.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Aries.Common;
using Alice.Data.Bbs;
using Alice.Model.Bbs;
using RenvaNix.Core.Local;
using Aries.Http;
/// <summary>
/// 掲示板 Api
/// </summary>
namespace Alice.Net.Http.Bbs
{
    public class BbsApi
    {
        /// <summary>掲示板のスレッドの一覧</summary>
        private const string ThreadListUrl = "/api/bbs/thread_list";
        /// <summary>お気に入りスレッドの一覧</summary>
        private const string FavoriteThreadListUrl = "/api/bbs/favorite_thread_list";
        /// <summary>お気に入りスレッドを登録</summary>
        private const string NewFavoriteThreadUrl = "/api/bbs/new_favorite_thread";
        /// <summary>お気に入りスレッドを削除</summary>
        private const string DeleteFavoriteThreadUrl = "/api/bbs/delete_favorite_thread";
        /// <summary>掲示板のスレッドを登録</summary>
        private const string NewThreadUrl = "/api/bbs/new_thread";
        /// <summary>掲示板のスレッドを検索</summary>
        private const string SearchThreadUrl = "/api/bbs/search_thread";
        /// <summary>掲示板の会話を取得</summary>
        private const string ReplyListUrl = "/api/bbs/reply_list";
        /// <summary>自分と相手の会話を取得</summary>
        private const string ConversationListUrl = "/api/bbs/conversation_list";
        /// <summary>返信を登録</summary>
        private const string NewReplyUrl = "/api/bbs/new_reply";
        /// <summary>返信を削除</summary>
        private const string DeleteReplyUrl = "/api/bbs/delete_reply";
        /// <summary>返信を通報</summary>
        private const string ReportReplyUrl = "/api/bbs/report_reply";
        /// <summary>スレッドを通報</summary>
        private const string ReportThreadUrl = "/api/bbs/report_thread";
        /// <summary>掲示板の投稿制限チェック</summary>
        private const string CheckExceedUrl = "/api/bbs/check_exceed";

        /// <summary>
        /// 掲示板のスレッドの一覧
        /// </summary>
        public static void ThreadList(int category, Action callBack, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Only the category is sent; the caller's callBack takes no arguments, so the returned
            // thread and user arrays reach the caller only through the local stores.
            BbsThreadListReq req = new BbsThreadListReq();
            req.category = category;

            Action<BbsThreadListRes> onSuccess = (BbsThreadListRes res) =>
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                // SetDataRecursive is handed the same whole response object that was just
                // registered in Rdb, so both stores are fed from one object.
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);
                // callBack runs only after both writes, so a screen that refreshes from local data
                // at this point sees this response.
                callBack();
            };
            // Post receives the path, the request and the success lambda; onError is forwarded
            // untouched and may be null, which is its default.
            Http.Common.AppMsgPackDataApi.Post(ThreadListUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// お気に入りスレッドの一覧
        /// </summary>
        public static void FavoriteThreadList(Action callBack, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The request carries no fields, so the result depends on no argument of this method.
            BbsFavoriteThreadListReq req = new BbsFavoriteThreadListReq();

            Action<BbsFavoriteThreadListRes> onSuccess = (BbsFavoriteThreadListRes res) =>
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);
                // Same store-then-callback order as ThreadList.
                callBack();
            };
            Http.Common.AppMsgPackDataApi.Post(FavoriteThreadListUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// お気に入りスレッドを登録
        /// </summary>
        public static void NewFavoriteThread(int bbsThreadDataId, Action callBack, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsNewFavoriteThreadReq req = new BbsNewFavoriteThreadReq();
            req.bbsThreadDataId = bbsThreadDataId;

            Action<BbsNewFavoriteThreadRes> onSuccess = (BbsNewFavoriteThreadRes res) =>
            {
                // The response is not read: the favorite flag is set on the thread already held in
                // BbsThreadRepository under the id that was sent, so that thread must be stored
                // locally first, for example by ThreadList or SearchThread.
                var bbsThread = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
                bbsThread.SetFavorite(true);
                // Saving writes the changed flag back, so later repository reads show the thread
                // as a favorite without another list request.
                AriesSingleton<BbsThreadRepository>.Instance.Save(bbsThread);

                callBack();
            };
            Http.Common.AppMsgPackDataApi.Post(NewFavoriteThreadUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// お気に入りスレッドを削除
        /// </summary>
        public static void DeleteFavoriteThread(int bbsThreadDataId, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsDeleteFavoriteThreadReq req = new BbsDeleteFavoriteThreadReq();
            req.bbsThreadDataId = bbsThreadDataId;

            // The caller's action is already named onSuccess here, so the wrapper lambda is named
            // success to keep the two apart.
            Action<BbsDeleteFavoriteThreadRes> success = (BbsDeleteFavoriteThreadRes res) =>
            {
                // Mirror of NewFavoriteThread: the flag is cleared on the locally stored thread
                // rather than taken from the response.
                var bbsThread = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
                bbsThread.SetFavorite(false);
                AriesSingleton<BbsThreadRepository>.Instance.Save(bbsThread);

                onSuccess();
            };
            Http.Common.AppMsgPackDataApi.Post(DeleteFavoriteThreadUrl, req, success, onError);
        }

        /// <summary>
        /// 掲示板のスレッドを登録
        /// </summary>
        public static void NewThread(int category, int icon, string title, string description, Action<int> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsNewThreadReq req = new BbsNewThreadReq();
            req.category = category;
            req.icon = icon;
            req.title = title;
            req.description = description;

            Action<BbsNewThreadRes> success = (BbsNewThreadRes res) =>
            {
                // The returned thread's text is filtered before storing, so the local copy holds
                // the filtered words; only Rdb is written here, not Kvs.
                res.bbsThreadData.ReplaceFilterWords();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                // The caller gets the id taken from the response, which it can then pass to
                // ReplyList or the favorite calls.
                onSuccess(res.bbsThreadData.bbsThreadDataId);
            };
            Http.Common.AppMsgPackDataApi.Post(NewThreadUrl, req, success, onError);
        }

        /// <summary>
        /// 掲示板のスレッドを検索
        /// </summary>
        public static void SearchThread(string title, Action<BbsSearchThreadRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsSearchThreadReq req = new BbsSearchThreadReq();
            req.title = title;

            Action<BbsSearchThreadRes> success = (BbsSearchThreadRes res) =>
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);

                // Unlike the list calls, the whole response is also passed on, so the caller can
                // use the matching threads directly as well as through the stores.
                onSuccess(res);
            };
            Http.Common.AppMsgPackDataApi.Post(SearchThreadUrl, req, success, onError);
        }

        /// <summary>
        /// 自分と相手の会話を取得(自分の返信と、ownerNumberの返信を取得する)
        /// 会話一覧を表示させる場合はこちらを指定
        /// </summary>
        public static void ConversationList(int bbsThreadDataId, int ownerNumber, int offset,int type, Action<IEnumerable<int>> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsConversationListReq req = new BbsConversationListReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.ownerNumber = ownerNumber;
            req.offset = offset;
            // type is forwarded unchanged; it is not read anywhere else in this method.
            req.type = type;
            Action<BbsConversationListRes> success = delegate (BbsConversationListRes res)
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);

                // Numbers of the returned replies, minus any equal to ownerNumber, in ascending
                // order with duplicates kept; for example numbers 5, 2, 7, 2 with ownerNumber 7
                // give 2, 2, 5.
                var replyNumbers = res.bbsReplyDataList.Select(r => r.number)
                     .Where(n => n != ownerNumber)
                     .OrderBy(n => n);
                // The LINQ query is deferred, so it runs over res.bbsReplyDataList each time the
                // caller enumerates it; a caller that keeps the sequence can copy it with ToList.
                onSuccess(replyNumbers);

            };
            Http.Common.AppMsgPackDataApi.Post(ConversationListUrl, req, success, onError);
        }
        /// <summary>
        /// 掲示板の会話を取得
        /// fromNumberからの掲示板の会話を取得する
        /// 掲示板を表示させる場合はこちらを指定する
        /// </summary>
        public static void ReplyList(int bbsThreadDataId, int fromNumber, int type, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // fromNumber is the reply number to start from; the replies go only to the stores,
            // because onSuccess takes no data.
            BbsReplyListReq req = new BbsReplyListReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.fromNumber = fromNumber;
            req.type = type;

            Action<BbsReplyListRes> success = (BbsReplyListRes res) =>
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);

                onSuccess();
            };
            Http.Common.AppMsgPackDataApi.Post(ReplyListUrl, req, success, onError);
        }

        /// <summary>
        /// 投稿を登録
        /// </summary>
        public static void NewReply(int bbsThreadDataId, int lastNumber, int toNumber, string comment, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsNewReplyReq req = new BbsNewReplyReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.lastNumber = lastNumber;
            req.toNumber = toNumber;
            req.comment = comment;

            Action<BbsNewReplyRes> success = (BbsNewReplyRes res) =>
            {
                // Each returned reply is filtered in place before storage, so both Rdb and Kvs get
                // the filtered text; the response's bbsThreadData is not filtered here.
                for (int i = 0; i < res.bbsReplyDataList.Length; i++)
                {
                    res.bbsReplyDataList[i].ReplaceFilterWords();
                }
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);
                // onSuccess takes no data, so the caller rereads the new replies from the stores.
                onSuccess();
            };
            Http.Common.AppMsgPackDataApi.Post(NewReplyUrl, req, success, onError);
        }

        /// <summary>
        /// 投稿を削除
        /// </summary>
        public static void DeleteReply(int bbsThreadDataId, int bbsReplyDataId, Action onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsDeleteReplyReq req = new BbsDeleteReplyReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.bbsReplyDataId = bbsReplyDataId;

            // The returned reply record is stored the same way as list results, so the local copy
            // takes whatever state the server returns for it.
            Action<BbsDeleteReplyRes> success = (BbsDeleteReplyRes res) =>
            {
                // 受け取ったデータをDBに格納していく
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                AriesSingleton<Kvs>.Instance.SetDataRecursive(res);

                onSuccess();
            };
            Http.Common.AppMsgPackDataApi.Post(DeleteReplyUrl, req, success, onError);
        }

        /// <summary>掲示板の返信を通報</summary>
        public static void ReportReply(int bbsThreadDataId, int bbsReplyDataId, string reason, Action<BbsReportReplyRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsReportReplyReq req = new BbsReportReplyReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.bbsReplyDataId = bbsReplyDataId;
            req.reason = reason;

            Action<BbsReportReplyRes> success = (BbsReportReplyRes res) =>
            {
                // When the server reports failure, the lambda returns before touching the
                // repository, so the reply is not marked, onSuccess is not called and res.message
                // is not read here.
                if (!res.isSuccess)
                {
                    return;
                }
                // The reply is looked up locally by the id that was sent, marked as reported and
                // saved, so it must already be stored, for example from ReplyList.
                var bbsReply = AriesSingleton<BbsReplyRepository>.Instance.GetByBbsReplyDataId(bbsReplyDataId);
                bbsReply.SetReport();
                AriesSingleton<BbsReplyRepository>.Instance.Save(bbsReply);
                onSuccess(res);
            };
            Http.Common.AppMsgPackDataApi.Post(ReportReplyUrl, req, success, onError);
        }

        /// <summary>掲示板のスレッドを通報</summary>
        public static void ReportThread(int bbsThreadDataId, string reason, Action<BbsReportThreadRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            BbsReportThreadReq req = new BbsReportThreadReq();
            req.bbsThreadDataId = bbsThreadDataId;
            req.reason = reason;

            Action<BbsReportThreadRes> success = (BbsReportThreadRes res) =>
            {
                // Same early return as ReportReply: on failure the thread stays unmarked and
                // onSuccess is not called.
                if (!res.isSuccess)
                {
                    return;
                }
                var bbsThread = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
                bbsThread.SetReport();
                AriesSingleton<BbsThreadRepository>.Instance.Save(bbsThread);
                onSuccess(res);
            };
            Http.Common.AppMsgPackDataApi.Post(ReportThreadUrl, req, success, onError);
        }

        /// <summary>掲示板の投稿制限チェック</summary>
        public static void CheckExceed(Action<BbsCheckExceedRes> callBack, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The wrapper only forwards res, so callBack receives the response, including
            // isExceed, as it came.
            Action<BbsCheckExceedRes> onSuccess = (BbsCheckExceedRes res) =>
            {
                callBack(res);
            };
            // This Post overload takes no request object, because the limit check sends no
            // parameters.
            Http.Common.AppMsgPackDataApi.Post(CheckExceedUrl, onSuccess, onError);
        }
    }
}
