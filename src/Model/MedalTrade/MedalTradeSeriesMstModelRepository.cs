/*
 * Reads medal-trade series master records synchronously from Rdb and wraps each in a
 * MedalTradeSeriesMstModel through the series factory. The list method builds every model eagerly
 * with ToList, in the order Rdb returns the records.
 */
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using System.Collections.Generic;
using Alice.Data.Mst;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeSeriesMstModelRepository : AriesSingleton<MedalTradeSeriesMstModelRepository>
    {
        public List<MedalTradeSeriesMstModel>GetMedalTradeSeriesMstModelList () {
            var medalTradeSeriesMstRecordList = Rdb.Instance.GetDataSync<MedalTradeSeriesMstRecord>();
            return medalTradeSeriesMstRecordList.Select (medalTradeSeriesMstRecord => {
                return MedalTradeSeriesMstModelFactory.Instance.Create (medalTradeSeriesMstRecord);
            }).ToList ();
        }

        public MedalTradeSeriesMstModel GetByCardId (int medalTradeSeriesMstId) {
            // Find runs over everything GetDataSync returns and takes the first record whose
            // medalTradeSeriesMstId equals the argument.
            return MedalTradeSeriesMstModelFactory.Instance.Create (Rdb.Instance.GetDataSync<MedalTradeSeriesMstRecord> ().Find (record => record.medalTradeSeriesMstId == medalTradeSeriesMstId));
        }

        // **********デバッグ用******************
        public void DebugDeleteMedalTradeSeriesMstRecord () {
            Rdb.Instance.DeleteAll<MedalTradeSeriesMstRecord> ();
        }
    }
}
