/*
 * Reads costume master rows from the local Rdb table and wraps them through
 * CostumeMstModelFactory, either all at once or by costumeMstId. No server call is made here, so
 * an empty table simply gives empty results.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Alice.Net.Http.Costume;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Model.Costume
{
    public class CostumeMstModelRepository : AriesSingleton<CostumeMstModelRepository>
    {
        /// <summary>
        /// 衣装マスタ取得(RDB)
        /// </summary>
        /// <returns>衣装マスタ</returns>
        public List<CostumeMstModel> GetAll()
        {
            var recordList = Rdb.Instance.GetDataSync<CostumeMstRecord>();
            var costumeModelList = recordList.Select(costumeMstRecord => {
                return CostumeMstModelFactory.Instance.Create(costumeMstRecord);
            });
            return costumeModelList.ToList();
        }
		
        /// <summary>
        /// costumeMstIdから、衣装のデータが取得ができる
        /// </summary>
        /// <param name="costumeMstId">衣装マスタのItemID</param>
        /// <returns>衣装マスタ</returns>
        public CostumeMstModel GetByCostumeId(int costumeMstId)
        {
            // Only the first matching row is used. With no match the factory still returns a model
            // whose record is the default value, so callers must check costumeMstRecord rather
            // than the model itself.
            var costumeMstRecord = Rdb.Instance.GetDataSync<CostumeMstRecord>(record => record.costumeMstId == costumeMstId)
                                .FirstOrDefault();
            var costumeMstModel = CostumeMstModelFactory.Instance.Create(costumeMstRecord);
            return costumeMstModel;
        }

       /// <summary>
       /// デバッグ用　消したいときはここ
       /// </summary>
        public void DebugDeleteCostumeMstRecord()
        {
            // Clears the whole costume master table in the local store.
            Rdb.Instance.DeleteAll<CostumeMstRecord>();
        }
    }
}
