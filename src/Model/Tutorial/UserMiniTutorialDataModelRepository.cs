using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Tutorial;
using Alice.Net.Http.Deck;
using Alice.Net.Http.Tutorial;
using Aries.Common;
using Aries.Http;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.Tutorial
{
    /// <summary>
    /// Serves the user's mini tutorial state from the local Rdb and asks the server for it only
    /// when no record is stored.
    /// </summary>
    public class UserMiniTutorialDataModelRepository : AriesSingleton<UserMiniTutorialDataModelRepository>
    {

        /// <summary>
        /// ユーザーのミニチュートリアルデータを取得する
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public System.Collections.IEnumerator GetData (Action<MiniTutorialModel> callback, Action<IEnumerable<TelvonexResError>> onError = null) {

            // The local copy is used as it is whenever it exists, and no refresh is made in that
            // case.
            var MiniTutorialModel = GetMiniTutorialModel ();
            var hasGotUserMiniTutorialData = MiniTutorialModel.ExitsRecord;

            if (!MiniTutorialModel.ExitsRecord) {
                // After a successful response, the model is read again from the Rdb. The response
                // object itself is not used.
                Net.Http.Tutorial.MiniTutorialApi.GetUserMiniTutorialData (
                    (res) => {
                        // The model is read again here because the local model from before the
                        // request has no record.
                        MiniTutorialModel = GetMiniTutorialModel ();
                        hasGotUserMiniTutorialData = true;
                    },
                    onError
                );
            }

            // This waits until the flag is true. The flag starts true when a local record exists,
            // and otherwise becomes true in the success callback, after the model is read again.
            yield return new WaitUntil (() => hasGotUserMiniTutorialData);

            callback.Invoke (MiniTutorialModel);
        }

        /// <summary>
        /// UserMiniTutorialDataRecord, UserMiniTutorialDisableMessageRecordの情報を、MiniTutorialModelにラップして取得する。
        /// </summary>
        /// <returns>The mini tutorial model.</returns>
        public MiniTutorialModel GetMiniTutorialModel () {
            // Only the first stored row of each table is used, and either row can be null when its
            // table is empty.
            var userMiniTutorialDataRecord = Rdb.Instance.GetDataSync<UserMiniTutorialDataRecord> ().FirstOrDefault ();
            var userMiniTutorialDisableMessageRecord = Rdb.Instance.GetDataSync<UserMiniTutorialDisableMessageRecord> ().FirstOrDefault ();
            return MiniTutorialModelFactory.Instance.Create (userMiniTutorialDataRecord, userMiniTutorialDisableMessageRecord);
            
        }

        /// <summary>
        /// ユーザミニチュートリアルデータを削除
        /// </summary>
        public void DeleteAllMiniTutorialData () {
            // Both tables are cleared together so the flag rows and the message rows stay paired.
            Rdb.Instance.DeleteAll<UserMiniTutorialDataRecord> ();
            Rdb.Instance.DeleteAll<UserMiniTutorialDisableMessageRecord> ();
        }

        public void UpdateMiniTutorialDataRecord (object obj) {

            // Old rows are deleted before the new object is registered, so a single row remains,
            // which GetMiniTutorialModel's FirstOrDefault relies on.
            DeleteAllMiniTutorialData ();
            Rdb.Instance.RegistrationDataAtLocalDB (obj);
        }
    }
}
