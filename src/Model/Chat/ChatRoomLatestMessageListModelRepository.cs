/*
 * Requests the latest chat room messages through ChatApi and passes the wrapped response to the
 * caller's callback. Failures go straight to the optional onError, which may be null.
 */
using Aries.Common;
using Alice.Net.Http.Chat;

using System.Collections.Generic;
using System;

using Aries.Http;

namespace Alice.Model.Chat
{
    public class ChatRoomLatestMessageListModelRepository : AriesSingleton<ChatRoomLatestMessageListModelRepository>
    {
        /// <summary>
        /// 最新メッセージデータモデルを取得する
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="onError">On error.</param>
        public void GetModel(
            System.Action<ChatRoomLatestMessageListModel> callback,
            System.Action<IEnumerable<TelvonexResError>> onError = null
        )
        {
            ChatApi.GetRoomLatestMessageList(
                (res) =>
                {
                    // A null response is only logged, so callback is not called in that case and a
                    // caller waiting on it gets no signal.
                    if (res == null)
                    {
                        UnityEngine.Debug.Log("最新メッセージデータが存在しません。");
                    }
                    else
                    {
                        // The response object is wrapped as is, not copied, before it reaches the
                        // callback.
                        callback(ChatRoomLatestMessageListModelFactory.Instance.Create(res));
                    }
                },
                onError
            );
        }
    }
}
