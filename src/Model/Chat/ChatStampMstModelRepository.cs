/*
 * Reads chat stamp master records from the local Rdb store synchronously and wraps them in models
 * through the factory singleton. It can return all records or look one up by id, and it offers a
 * debug delete that clears the table both lookups read.
 */
using System.Collections.Generic;
using System.Linq;

using Alice.Data.Mst;
using Aries.Common;

using RenvaNix.Core.Local;

namespace Alice.Model.Chat
{
    public class ChatStampMstModelRepository : AriesSingleton<ChatStampMstModelRepository>
    {
        /// <summary>
        /// Get all datas.
        /// </summary>
        /// <returns>The all.</returns>
        public List<ChatStampMstModel> GetAll()
        {
            var list = Rdb.Instance.GetDataSync<ChatStampMstRecord>();

            return list.Select(chatStampMstRecord => 
                ChatStampMstModelFactory.Instance.Create(chatStampMstRecord)
            ).ToList();
        }

        /// <summary>
        /// Get by chatStampMstId.
        /// </summary>
        /// <returns>The chat stamp mst model.</returns>
        /// <param name="chatStampMstId">Chat stamp mst identifier.</param>
        public ChatStampMstModel GetByChatStampMstId(int chatStampMstId)
        {
            // Find keeps the first record with a matching chatStampMstId, so duplicate ids resolve
            // to the earliest one in the table.
            var chatStampMstRecord = Rdb.Instance.GetDataSync<ChatStampMstRecord>().Find(record => record.chatStampMstId == chatStampMstId);
            return ChatStampMstModelFactory.Instance.Create(chatStampMstRecord);
        }

        /// <summary>
        /// デバッグ用チャットスタンプMstレコード削除
        /// </summary>
        public void DebugDeleteChatStampMstRecord()
        {
            // Clears the whole ChatStampMstRecord table that GetAll and GetByChatStampMstId read.
            Rdb.Instance.DeleteAll<ChatStampMstRecord>();
        }
    }
}
