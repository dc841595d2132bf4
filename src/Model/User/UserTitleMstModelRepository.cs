/*
 * Reads UserTitleMstRecord rows synchronously from the local Rdb store and hands each one to the
 * factory singleton to become a UserTitleMstModel, either for the whole table or for one master
 * id.
 */
using Alice.Data.Mst;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;

namespace Alice.Model.User
{
    public class UserTitleMstModelRepository : AriesSingleton<UserTitleMstModelRepository>
    {
		public UserTitleMstModelRepository() { }

        public List<UserTitleMstModel> GetAll()
        {
            var dataRec = AriesSingleton<Rdb>.Instance.GetDataSync<UserTitleMstRecord>();

            return dataRec.Select(rec => AriesSingleton<UserTitleMstModelFactory>.Instance.Create(rec)).ToList();
        }

        public UserTitleMstModel GetByUserTitleMstId(int userTitleMstId)
        {
            // Each call reads the whole table again and keeps the first record whose
            // userTitleMstId equals the argument.
            var dataRec = AriesSingleton<Rdb>.Instance.GetDataSync<UserTitleMstRecord>().Find(record => record.userTitleMstId == userTitleMstId);

            return AriesSingleton<UserTitleMstModelFactory>.Instance.Create(dataRec);
        }
    }
}
