using System;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Login
{
    /// <summary>
    /// アプリケーションバージョンが更新された際に取得したUserテーブルに該当するレコードを格納します。
    /// </summary>
    [Serializable]
    public class LocalUserRecordTypesValue : RenvaNix.Core.Local.StoredValueBase
    {
        /// <summary>
        /// アプリケーションのバージョンを取得または設定します。
        /// </summary>
        /// <value>アプリケーションのバージョン</value>
        public String version;

        /// <summary>
        /// 該当するレコード一覧を取得または設定します。
        /// </summary>
        /// <value>該当するレコード一覧</value>
        public IEnumerable<Type> localUserRecordTypes;
    }
}
