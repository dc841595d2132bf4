/*
 * Reads ultimate-art method master records from the local relational store and maps them to models
 * through the singleton factory. It can also clear them all.
 */
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using Aries.Http;
using Alice.Net.Http.Mission;

namespace Alice.Model.UltimateArt
{
    public class UltimateArtMethodMstModelRepository : AriesSingleton<UltimateArtMethodMstModelRepository>
    {
        public List<UltimateArtMethodMstModel> GetAll()
        {
            var records = Rdb.Instance.GetDataSync<Alice.Data.Mst.UltimateArtMethodMstRecord>();
            return records.Select(x => UltimateArtMethodMstModelFactory.Instance.Create(x)).ToList();
        }

        public UltimateArtMethodMstModel GetByUltimateArtMethodMstId(int ultimateArtMethodMstId)
        {
            // Scans all stored records for the first matching ultimateArtMethodMstId and hands
            // that result to the factory without checking it.
            return UltimateArtMethodMstModelFactory.Instance.Create(Rdb.Instance.GetDataSync<Alice.Data.Mst.UltimateArtMethodMstRecord>().Find(record => record.ultimateArtMethodMstId == ultimateArtMethodMstId));
        }

        public void DebugDeleteUltimateArtMethodMstRecord()
        {
            Rdb.Instance.DeleteAll<Alice.Data.Mst.UltimateArtMethodMstRecord>();
        }
    }
}
