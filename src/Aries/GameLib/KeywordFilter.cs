using System;
using System.Collections;
using System.Text.RegularExpressions;
using Aries.Common;
using Aries.GameLib;
using QuaviNex.KeywordFilter;

namespace Aries.GameLib
{
    /// <summary>
    /// Front end of Service that tracks whether the banned word list has loaded and holds back one
    /// filter request while it loads.
    /// </summary>
    public static class KeywordFilter
    {
        //filter status
        private enum updateStatus
        {
            none,
            loading,
            loaded,
            error,
        }


        /// <summary>
        /// Starts at none, so any Filter call before Load reports ERROR.
        /// </summary>
        private static updateStatus status;
        public static IEnumerator Load(
            Action onSuccess = null,
            Action onFailure = null)
        {
            // A second Load while one is running returns at once, so only one download runs at a
            // time; after loaded or error, Load may run again.
            if (status == updateStatus.loading)
                yield break;

            status = updateStatus.loading;
            yield return Service.UpdateKeywordList(
                () =>
                {
                    // The status is set to loaded before the pending request is replayed, so the
                    // replayed Filter goes straight to Service.Filter.
                    status = updateStatus.loaded;

                    //filter待機中のものがあれば実行
                    processPendingFilter();

                    if (!ReferenceEquals(onSuccess, null))
                        onSuccess();

                },
                (code, description) =>
                {
                    status = updateStatus.error;

                    //filter待機中のものがあればERRORで返す
                    processPendingFilter();

                    if (!ReferenceEquals(onFailure, null))
                        onFailure();
                });

        }


        /// <summary>
        /// When restricted, Filter returns false and never calls onComplete.
        /// </summary>
        public static bool IsRestricted
        {
            get { return Service.isRestricted(); }
        }

        /// <summary>
        /// Only one request can wait during loading; an empty string is treated as no request
        /// waiting.
        /// </summary>
        private static string pendingTargetString = null;
        private static Action<Result> pendingCallback = null;

        /// <summary>
        /// Filter the specified targetString, onComplete.
        /// </summary>
        /// <param name="targetString">Target string.</param>
        /// <param name="onComplete">On completed.</param>
        public static bool Filter(string targetString, Action<Result> onComplete)
        {
            //API制限状態時はfilterをしない
            if (IsRestricted)
                return false;

            // Returns true whenever the status was checked, even when onComplete got ERROR.
            switch (status)
            {
                case updateStatus.loaded:
                    Service.Filter(targetString, onComplete);
                    break;
                case updateStatus.none:
                    //loadを実行していない状態
                    onComplete(QuaviNex.KeywordFilter.Result.ERROR);     //loadがまだなのでERRORを返す
                    break;
                case updateStatus.error:
                    //load失敗ERROR状態
                    onComplete(QuaviNex.KeywordFilter.Result.ERROR);     //loadに失敗してるのでERRORを返す
                    break;
                case updateStatus.loading:
                    //読み込み中に一回だけ受けつける
                    if (string.IsNullOrEmpty(pendingTargetString))
                    {
                        // The first request during loading is stored and answered when loading
                        // succeeds; if loading fails it is answered with ERROR.
                        pendingTargetString = targetString;
                        pendingCallback = onComplete;
                    }
                    else
                    {
                        //２回以上受けつけていたらERRORを返す
                        onComplete(QuaviNex.KeywordFilter.Result.ERROR);
                    }
                    break;
            }

            return true;

        }


        /// <summary>
        /// Filters a text as the player typed it: whitespace and anything shaped like a tag are
        /// removed first, so spacing or markup cannot split a banned word; when that passes, the
        /// text with only whitespace and the brackets removed is checked too, so a word inside
        /// &lt;...&gt; is not skipped. BLACK or ERROR from the first check is the answer.
        /// </summary>
        public static bool FilterText(string text, Action<Result> onComplete)
        {
            string replaced = Regex.Replace(text, @"\s|<.*?>", string.Empty);
            string plain = Regex.Replace(text, @"\s|[<>]", string.Empty);
            return Filter(replaced, result =>
            {
                if (plain == replaced || result == Result.BLACK || result == Result.ERROR)
                    onComplete(result);
                else
                    Filter(plain, onComplete);
            });
        }


        /// <summary>
        /// 待ちのfilter文字列があれば処理する。
        /// </summary>
        private static void processPendingFilter()
        {
            //処理待ちがなければ終了
            if (string.IsNullOrEmpty(pendingTargetString))
                return;

            // The pending fields are copied and cleared before calling Filter, so a call from
            // inside the callback cannot see the old request.
            var targetString = pendingTargetString;
            var callback = pendingCallback;

            pendingTargetString = null;
            pendingCallback = null;

            //待ちの文字列を処理
            Filter(targetString, callback);
        }
    }
}
