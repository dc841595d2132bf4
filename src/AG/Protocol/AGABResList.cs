/*
 * Keeps a cached copy of the server's asset bundle hash list on disk, with its version in
 * PlayerPrefs. GetResList is a coroutine: it fetches the current resource version, checks the
 * cached list, and if the cache is stale, missing or unreadable it downloads the new list, deletes
 * the local bundles the comparison flags, then writes the list and its version. The static
 * localList is an in-memory cache shared by ReadFromLocal, dispose and GetResList.
 */
namespace AG.Protocol
{
    using Aries.Common;
    using Aries.Http;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;
    using RenvaNix.AssetBundles;
    using RenvaNix.Util;

    /// <summary>
    /// Ab resource::server localize
    /// </summary>
    public class AGABResList
    {
        const string PATH = "hashList.json";
        const string VERSION_KEY = "HASHLIST_VERSION";
        const string DEFAULT_VERSION = "0.0";

        static HashList localList;
        static HashList latestList;

        static public IEnumerator GetResList(Action callback)
        {
            AGABRes res = null;
            Action<AGABRes> onSuccess = (AGABRes _res) => {
                res = _res;
            };
            Action<TelvonexResError, AGABRes> onError = null;
            Action onCancel = null;
            var url = TelvonexDataAPI.GetURL("/api/resource_list");
            TelvonexDataAPI.Post(url, onSuccess, onError, onCancel);

            // Only the success callback sets res, because no error or cancel handler is passed, so
            // the coroutine waits here until a successful response arrives.
            yield return new WaitUntil(() => res != null);

            bool isReadFailed = false;
            // This read only tests whether the cached file parses. If parsing fails, the file is
            // deleted and the version is reset to 0.0. dispose then drops the in-memory copy, so
            // the later ReadFromLocal reads from disk again.
            try
            {
                ReadFromLocal();
            }
            catch (Exception)
            {
                isReadFailed = true;
                DeleteLocalFile();
            }
            finally
            {
                dispose();
            }
            // All three conditions must hold to skip the download. For example, stored 1.2 against
            // server 1.2, with the file present and parsed, skips it, while stored 1.1 against
            // server 1.2 falls through.
            if (GetLocalFileVersion() == res.resourceVersion && HasLocal() && !isReadFailed)
            {
                if (callback != null)
                {
                    callback();
                }
                yield break;
            }

            bool isLatestListDownLoad = false;
            var listUrl = DefaultContainer.Resolve<RenvaNix.Config.IAssetBundleConfig>().RemoteUrl;
            // string.Format replaces any {0} in the combined URL with the server's
            // resourceVersion.
            var realUrl = string.Format(listUrl + Utility.GetPlatformName() + "/hashList.json", res.resourceVersion);
            var api = DefaultContainer.Resolve<AGABResListAPIFactory>().AGCreate(realUrl);
            api.OnSuccess = _res => {
                var hashFileStr = _res.ResponseContainer.payload.data;
                latestList = HashList.FromJson(hashFileStr);
                isLatestListDownLoad = true;
            };
            api.Start();

            yield return new WaitUntil(() => isLatestListDownLoad);

            // remove invaid files.
            var needUpdateList = new List<HashFile>();
            // After dispose this reloads the old file, or returns an empty HashList if it was
            // deleted or never written.
            ReadFromLocal().Compare(latestList, needUpdateList);
            int length = needUpdateList.Count;
            for (int i = 0; i < length; i++)
            {
                // Replace removes every platform-name-plus-slash segment. For example, with a
                // platform name P, "P/ui/main" becomes "ui/main" before it is passed to
                // LoadABOperationLocal.Delete.
                LoadABOperationLocal.Delete(needUpdateList[i].fileName.Replace(Utility.GetPlatformName() + "/", string.Empty));
            }
            needUpdateList.Clear();
            needUpdateList = null;

            var path = GetSaveDir();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            var fullName = GetSavePath();
            // The list is written before its version is saved, so if the write throws, the old
            // version stays in PlayerPrefs.
            File.WriteAllText(fullName, latestList.ToJson());

            SaveVersion(res.resourceVersion);
            localList = latestList;
            latestList = null;
            if (callback != null)
            {
                callback();
            }
        }

        //if localList is null ,it's use for download hashList to cached.
        private static void dispose()
        {
            localList = null;
        }

        public static string GetSavePath()
        {
            return GetSaveDir() + PATH;
        }

        /// <summary>
        /// The trailing slash matters because GetSavePath appends hashList.json with no separator.
        /// In the editor, the folder is StreamingFiles under the current working directory.
        /// </summary>
        public static string GetSaveDir()
        {
            string ret = null;
            if(PlatformUtil.IsEditor())
            {
                ret = Path.GetFullPath("./StreamingFiles/");
            }
            else
            {
                ret = Path.GetFullPath(UnityApplicationVariables.persistentDataPath + "/");
            }
            return ret;
        }

        // read data from local file,only read one time
        static public HashList ReadFromLocal()
        {
            // The first call loads and caches the list. A missing file caches an empty HashList,
            // so a file written later is not seen until localList is cleared or replaced.
            if (localList == null)
            {
                if (HasLocal())
                {
                    var path = GetSavePath();
                    var bytes = File.ReadAllText(path);
                    localList = HashList.FromJson(bytes);
                }
                else
                {
                    // Not Cached.
                    localList = new HashList();
                }
            }
            return localList;
        }

        static public bool HasLocal()
        {
            string path = GetSavePath();
            return File.Exists(path);
        }

        static public void DeleteLocalFile()
        {
            if (HasLocal())
            {
                var path = GetSavePath();
                File.Delete(path);
            }
            // The version is reset even when no file existed, so GetLocalFileVersion reports 0.0
            // afterwards, which is also its default when nothing was saved.
            SaveVersion(DEFAULT_VERSION);
        }

        static public void SaveVersion(string version)
        {
            PlayerPrefs.SetString(VERSION_KEY, version);
        }

        static public string GetLocalFileVersion()
        {
            return PlayerPrefs.GetString(VERSION_KEY, DEFAULT_VERSION);
        }
    }
}
