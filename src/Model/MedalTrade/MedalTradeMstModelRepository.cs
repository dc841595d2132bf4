/*
 * Reads medal-trade master records synchronously from Rdb and wraps each in a MedalTradeMstModel
 * through the factory. The list method builds every model eagerly with ToList, in the order Rdb
 * returns the records.
 */
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using System.Collections.Generic;
using Alice.Data.Mst;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeMstModelRepository : AriesSingleton<MedalTradeMstModelRepository>
    {
        public List<MedalTradeMstModel> GetMedalTradeMstModelList () {
            var medalTradeMstRecordList = Rdb.Instance.GetDataSync<MedalTradeMstRecord>();
            return medalTradeMstRecordList.Select (medalTradeMstRecord => {
                return MedalTradeMstModelFactory.Instance.Create (medalTradeMstRecord);
            }).ToList ();
        }

        public MedalTradeMstModel GetByCardId (int medalTradeMstId) {
            // Find runs over everything GetDataSync returns and takes the first record whose
            // medalTradeMstId equals the argument.
            return MedalTradeMstModelFactory.Instance.Create (Rdb.Instance.GetDataSync<MedalTradeMstRecord> ().Find (record => record.medalTradeMstId == medalTradeMstId));
        }

        // **********デバッグ用******************
        public void DebugDeleteMedalTradeMstRecord () {
            Rdb.Instance.DeleteAll<MedalTradeMstRecord> ();
        }
    }
}
