/*
 * Maps a resource category number and a relative path to a file under the persistent data
 * directory, either as a readable name built from both or, by default, as the hex SHA-1 digest of
 * them. GetLocalCacheUrl and GetLocalDBFileCachePath both go through GetLocalCachePath. A subclass
 * that overrides it or clears needsHashResourceFileName therefore changes every derived path.
 */
using System;
using System.Text;
using Aries.FileManager;
using Aries.NativeInterfaces;
using SQLite4Unity3d;
using UnityEngine;
using BestHTTP;
using RenvaNix.Config;
using System.Security.Cryptography;
using RenvaNix.AssetBundles;

namespace Alice.Config
{
    public class AppResourceConfig : IAppResourceConfig
    {
        private const int ResourceCategoryBytes = 4;

        /// <summary>
        /// Protected so a subclass can switch to readable file names; changing it points every
        /// existing cache lookup at different files.
        /// </summary>
        protected bool needsHashResourceFileName = true;

        public string GetLocalDBFileCachePath(Type t)
        {
            // Replace affects every occurrence, so a type named CardMstRecord becomes CardMst.db
            // and is looked up as GameData/CardMst.db in the GameData category.
            string dbName = t.Name.Replace("Record", ".db");
            string filePath = GetLocalCachePath((int)ResourceCategory.GameData, "GameData/" + dbName);

            return filePath;
        }

        public virtual string GetLocalCacheUrl(int category, string filePath)
        {
            return "file://" + GetLocalCachePath(category, filePath);
        }

        /// <summary>
        /// ResourceCategoryのargument
        /// </summary>
        /// <param name="category"></param>
        /// <param name="filePath"></param>
        public virtual string GetLocalCachePath(int category, string filePath)
        {
            var filePathForFileView = string.Empty;

            if (!needsHashResourceFileName) 
            {
                // Slashes of both kinds become hyphens; category 3 with "GameData/a.db" gives the
                // file name "3-GameData-a.db".
                var fileName = string.Format("{0}-{1}", category, filePath.Replace("/", "-").Replace("\\", "-"));

                // HACK: TextCore版対応
                filePathForFileView = FileManager.GetPersistentDataPath(fileName);
            }
            else
            {
                /// CRC+引数を含め20byteのためSHA-1を使用してる。
                var key = string.Format("{0}-{1}\n", category, filePath);
                // The trailing newline is part of the hashed key, so dropping it would change
                // every file name and orphan the existing cache.
                var data = Encoding.UTF8.GetBytes(key);

                var sha1 = new SHA1CryptoServiceProvider();
                var result = sha1.ComputeHash(data);

                // BitConverter writes the 20 digest bytes as hyphen-separated upper-case hex;
                // removing the hyphens leaves a 40-character name.
                var fileName = BitConverter.ToString(result).Replace("-", string.Empty);
                filePathForFileView = FileManager.GetPersistentDataPath(fileName);
            }

            return filePathForFileView;
        }
    }

}
