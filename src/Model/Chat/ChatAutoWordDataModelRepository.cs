/*
 * Reads every chat auto-word record from the local Rdb store synchronously and returns them as
 * models built by the factory singleton.
 */
using System.Collections.Generic;
using System.Linq;

using Alice.Data.Chat;
using Aries.Common;

using RenvaNix.Core.Local;

namespace Alice.Model.Chat
{
    public class ChatAutoWordDataModelRepository : AriesSingleton<ChatAutoWordDataModelRepository>
    {
        /// <summary>
        /// Get all datas.
        /// </summary>
        /// <returns>The all.</returns>
        public List<ChatAutoWordDataModel> GetAll()
        {
            var list = Rdb.Instance.GetDataSync<ChatAutoWordDataRecord>();

            // ToList builds all the models at once, so the caller gets a fixed list.
            return list.Select(chatAutoWordDataRecord => 
                ChatAutoWordDataModelFactory.Instance.Create(chatAutoWordDataRecord)
            ).ToList();
        }
    }
}
