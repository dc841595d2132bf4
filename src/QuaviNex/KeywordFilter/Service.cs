/*
 * Keeps a static in-memory list of banned substrings that UpdateKeywordList loads from a text
 * file, downloading it again when SrvVERSION differs from the version saved in PlayerPrefs or the
 * cached file is missing. Filter answers BLACK at the first keyword contained in the text and OK
 * otherwise, and Replace deletes every occurrence of each keyword. Until a list has been loaded
 * the list is empty, so Filter answers OK and Replace returns non-empty text unchanged.
 * isRestricted reports true while checkFilterWords is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Aries.Http;
using Aries.Common;
using RenvaNix.Manager.ResourceFile;
using UnityEngine;

namespace QuaviNex.KeywordFilter
{
    public class Service
    {

        public const string KEYWORDS_VER_KEY = "KeywordsVersion";

        public const string KeywordsFilterRootPath = "AGKeywordFilter/";
        /// <summary>
        /// Keyword Filterファイルのパス
        /// </summary>
        /// <returns>The Key word filter file path.</returns>
        public static string KeywordFilterFilePath(int newVersion)
        {
            // Example: version 3 gives "/AGKeywordFilter/3/KeywordFilter.txt".
            return string.Format("/{0}{1}/{2}",
                                    KeywordsFilterRootPath,
                                    newVersion,
                                    FileName
                                );
        }


        /// <summary>
        /// サーバ側のNGワードリストのバージョン
        /// </summary>
        public static int SrvVERSION { get; set; }

        public static bool checkFilterWords { get; set; }

        private static int VERSION{
            get
            {
                // Answers 0 when no version has been saved yet, so a server version of 0 with the
                // file already on disk skips the download.
                return PlayerPrefs.GetInt(
                KEYWORDS_VER_KEY,
                0);
            }
        }

        private static void SaveVersion(int version)
        {
            PlayerPrefs.SetInt(KEYWORDS_VER_KEY,
                                      version);
        }

        //キーワード格納
        static List<string> keywords = new List<string>();

        public const string FileName = "KeywordFilter.txt";

        public const string RestrictionNameChat = "chat";

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <returns><c>true</c>, if service was initialized, <c>false</c> otherwise.</returns>
        /// <param name="appid">Appid.</param>
        /// <param name="appsecret">Appsecret.</param>
        /// <param name="config">Config.</param>
        public static bool InitializeService(string appid, string appsecret, Dictionary<string, string> config)
        {
            // All arguments are ignored and initialization always reports success.
            return true;
        }

        /// <summary>
        /// Resets the authorization.
        /// </summary>
        public static void ResetAuthorization()
        {
        }

        //Filter 
        public static void Filter(string targetString, Action<Result> onCompleted)
        {
            var count = keywords.Count;
            for (var i = 0; i < count; i++)
            {
                // string.Contains is ordinal and case-sensitive, and a null targetString throws
                // before any callback runs.
                if (targetString.Contains (keywords[i]))
                {
                    onCompleted(Result.BLACK);
                    return;
                }
            }

            onCompleted(Result.OK);
        }

        //NGワードを取り除く
        public static string Replace(string targetString)
        {
            if (string.IsNullOrEmpty(targetString))
                return string.Empty;
            
            string afterReplace = targetString;
            // Keywords are removed one after another in list order, so removing a later keyword
            // can form an earlier one again: with keywords "ab" then "c", "acb" becomes "ab" and
            // stays that way.
            for (int i = 0, len = keywords.Count; i < len; i++)
            {
                //文字列中にNGワードがあったら削除
                afterReplace = afterReplace.Replace(keywords[i], string.Empty);
            }

            return afterReplace;
        }

        /// <summary>
        /// Updates the keyword list.
        /// </summary>
        /// <returns>The keyword list.</returns>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onFailed">On failed.</param>
        public static IEnumerator UpdateKeywordList(Action onSuccess, Action<int, string> onFailed)
        {
            // 端末内の キーワードnewVersion の値が変更があるか確認する
            var fileDir = AriesSingleton<ResourceFileManager>.Instance.LocalPathBase + KeywordsFilterRootPath;
            var filePath = fileDir + FileName;
            string content = null;

            // Example: saved version 2 and server version 3 fetch the version-3 file; equal
            // versions read the cached file unless it has been deleted.
            if (SrvVERSION != VERSION || !File.Exists(filePath))
            {
                // NGWordファイルのバージョンが異なる場合は
                var api = DefaultContainer.Resolve<AGABResListAPIFactory>().AGCreate(KeywordFilterFilePath(SrvVERSION));
                api.OnSuccess = res => content = res.ResponseContainer.payload.data;
                api.OnError += (sender, ex) => onFailed((int)ex.StatusCode, ex.Message);
                api.Start();

                // Waits until the success handler sets content. A failure is told through onFailed
                // after the default error handler, whose popup returns to the title; a request it
                // retries can still succeed and end this wait.
                yield return new WaitUntil(() =>
                                           {
                                               return null != content;
                                           });

                if (!Directory.Exists(fileDir))
                    Directory.CreateDirectory(fileDir);
                
                // The version is saved only after this write, so a write that throws leaves the
                // old version saved and the next call downloads again.
                File.WriteAllText(filePath, content);

                // 成功したらローカルのバージョンをセーブする
                SaveVersion(SrvVERSION);


            }
            else
            {
                // ファイルデータ読み込んだら,NGWordリストを格納

                content = File.ReadAllText(filePath);

            }


            // The keywords are appended to the static list, which nothing in this class clears, so
            // a second update keeps the earlier entries beside the new ones.
            AddFilterword(content);     // NGワードの追加

            onSuccess();
            yield break;
        }



        //NGwordをリストに追加
        static void AddFilterword(string content)
        {
            // Splitting on both CR and LF with empty entries removed keeps CRLF line ends and
            // blank lines from adding an empty keyword, which Contains would match in every text
            // and which String.Replace rejects with an exception.
            keywords.AddRange(content.Split(new []{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries));
        }

        #region chat rerstriction

        public static bool isRestricted()
        {
            // checkFilterWords starts false, so KeywordFilter.Filter declines to filter until it
            // is set true.
            return !checkFilterWords;
        }

        #endregion
    }
}
