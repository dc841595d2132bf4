using System.Collections.Generic;
using System.Collections;
using System.Linq;

using UnityEngine;

using Alice.Data.Chat;
using Alice.Net.Http.Chat;

using Aries.Common;
using Aries.Http;

using RenvaNix.Util;
using RenvaNix.Core.Local;

namespace Alice.Model.Chat
{
    public class ChatFixedMessageDataModelRepository : AriesSingleton<ChatFixedMessageDataModelRepository>
    {
        /// <summary>
        /// Get all datas from cache or download.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public IEnumerator GetAllFromCacheOrDownload(System.Action<List<ChatFixedMessageDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Local data is tried first; the server is asked only when it comes back null or
            // empty.
            var chatFixedMessageDataModelList = GetAll();

            var isFinishApi = false;
            // When local data exists, isFinishApi stays false, and the wait below ends because the
            // list is not empty.
            if (CollectionUtil.IsNullOrEmpty(chatFixedMessageDataModelList))
            {
                ChatApi.GetFixedMessageList(
                    (res) =>
                    {
                        // The success reply is not read; the list is reloaded from the local
                        // database, so the call must store the data before this runs.
                        chatFixedMessageDataModelList = GetAll();
                        isFinishApi = true;
                    },
                    (errors) =>
                    {
                        if (onError != null)
                        {
                            onError(errors);
                        }
                        isFinishApi = true;
                    });
            }

            // 通信結果待ち.
            yield return new WaitUntil(() => !CollectionUtil.IsNullOrEmpty(chatFixedMessageDataModelList) ? true : isFinishApi);

            // After a reply with no stored rows the callback gets an empty list. If onError fires
            // instead, isFinishApi is also set and the callback gets the empty list.
            callback(chatFixedMessageDataModelList);
        }

        /// <summary>
        /// Get all datas.
        /// </summary>
        /// <returns>The all.</returns>
        public List<ChatFixedMessageDataModel> GetAll()
        {
            var chatFixedMessageDataRecordList = Rdb.Instance.GetDataSync<ChatFixedMessageDataRecord>();

            return chatFixedMessageDataRecordList.Select(chatFixedMessageDataRecord => 
                ChatFixedMessageDataModelFactory.Instance.Create(chatFixedMessageDataRecord)
            ).ToList();
        }
    }
}
