/*
 * Reads medal-trade pickup master records synchronously from Rdb and wraps each in a
 * MedalTradePickupMstModel through the pickup factory. The list method builds every model eagerly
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
    public class MedalTradePickupMstModelRepository : AriesSingleton<MedalTradePickupMstModelRepository>
    {
        public List<MedalTradePickupMstModel>GetMedalTradePickupMstModelList () {
            var medalTradePickupMstRecordList = Rdb.Instance.GetDataSync<MedalTradePickupMstRecord>();
            return medalTradePickupMstRecordList.Select (medalTradePickupMstRecord => {
                return MedalTradePickupMstModelFactory.Instance.Create (medalTradePickupMstRecord);
            }).ToList ();
        }

        public MedalTradePickupMstModel GetByCardId (int medalTradePickupMstId) {
            // Find runs over everything GetDataSync returns and takes the first record whose
            // medalTradePickupMstId equals the argument.
            return MedalTradePickupMstModelFactory.Instance.Create (Rdb.Instance.GetDataSync<MedalTradePickupMstRecord> ().Find (record => record.medalTradePickupMstId == medalTradePickupMstId));
        }

        // **********デバッグ用******************
        public void DebugDeleteMedalTradePickupMstRecord () {
            Rdb.Instance.DeleteAll<MedalTradePickupMstRecord> ();
        }
    }
}
