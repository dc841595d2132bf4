/*
 * Downloads the platform's hashList.txt from the asset bundle server and parses each "name:crc"
 * line into a record. On success, all stored CRC records are replaced with the new ones before the
 * response is passed to the caller. Failures go straight to the caller's onError handler, and in
 * that case the callback is not invoked.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Aries.Common;
using Aries.Http;

using Alice.Config;

using RenvaNix.AssetBundles;
using RenvaNix.Core.Local;
using RenvaNix.Data.Assetbundle;

namespace Alice.Net.Http.Assetbundle
{
    public class AssetbundleApi
    {
        /// <summary>
        /// GetCrcList url
        /// </summary>
		const string GetAssetbundleCrcUrl = "/api/assetbundle/get_crc_list";

        private static string GetAssetbundleListUrl()
        {
            // The URL is the server URL, then the platform name, then "/hashList.txt", joined with
            // no separator added.
            return EnvironmentDefine.GetAssetBundleServerUrl()
                + Utility.GetPlatformName()
                + "/hashList.txt";
        }

        public static void GetCrcList(Action<AssetbundleGetCrcListRes> callback, Action<AriesHttpException> onError = null)
        {
            var connection = GetConnection.Create(GetAssetbundleListUrl());

            Action<WWW> onSuccess = www =>
            {
                var res = CreateAssetbundleGetCrcListRes(www.text);
                if (res != null)
                {
                    // Deleting first makes the store hold exactly the downloaded list, with no
                    // entries left over from an earlier hash list.
                    AriesSingleton<Rdb>.Instance.DeleteAll<AssetbundleCrcRecord>();
                    AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                }
                callback(res);
            };

            // onError is passed through unchanged, so failure handling is entirely the caller's.
            connection
                .SetEventHandlers(onSuccess, onError)
                .Start();
        }

        private static AssetbundleGetCrcListRes CreateAssetbundleGetCrcListRes(string crcListText)
        {
            var result = new AssetbundleGetCrcListRes();
            var recordList = new List<AssetbundleCrcRecord>();
            // Lines are split on '\n' only, so any '\r' stays at the end of the crc text.
            var crcListArr = crcListText.Split('\n');
            foreach (var crcRecord in crcListArr)
            {
                // Blank lines, such as the one after a trailing newline, are skipped.
                if(crcRecord == string.Empty) { continue; }
                // For example, "ui/title:12345" gives the name "ui/title" and the crc "12345". Any
                // text after a second ':' is dropped, and a line with no ':' throws
                // IndexOutOfRangeException.
                var strArr = crcRecord.Split(':');
                var record = new AssetbundleCrcRecord();
                record.assetbundleName = strArr[0];
                record.crc = strArr[1];
                recordList.Add(record);
            }
            result.crcList = recordList.ToArray();
            return result;
        }
    }
}
