/*
 * Joins costume data models to their master entries by costumeMstId and returns the combined
 * CostumeModel objects. The list method loads the whole master table once and searches that
 * in-memory list for each data model. The public single-item method instead queries the master
 * table through CostumeMstModelRepository on every call. Both build their results through
 * CostumeModelFactory.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Costume;
using Alice.Data.Mst;
using Alice.Net.Http.Costume;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Model.Costume
{
    public class CostumeModelRepository : AriesSingleton<CostumeModelRepository>
    {

        private CostumeMstModel GetCostumeMstModel(int costumeMstId,
                                               List<CostumeMstModel> costumeMstModelList)
        {
            // This is a linear scan where the first match wins; with no match the result is null,
            // and that null is passed on into the CostumeModel.
            return costumeMstModelList.Where(costumeMstModel => costumeMstModel.costumeMstRecord.costumeMstId == costumeMstId).FirstOrDefault();
        }

        private CostumeModel GetCostumeModelById(int costumeMstId, List<CostumeMstModel> costumeMstModelList,
                                             CostumeDataModel costumeDataModel)
        {
            var costumeMstModel = GetCostumeMstModel(costumeMstId, costumeMstModelList);
            return CostumeModelFactory.Instance.Create(costumeMstModel, costumeDataModel);
        }

        public CostumeModel GetCostumeModelById(int costumeMstId, CostumeDataModel costumeDataModel)
        {
            // GetByCostumeId always returns a model, but its record can be empty when no master
            // row matches.
            var costumeMstModel = CostumeMstModelRepository.Instance.GetByCostumeId(costumeMstId);
            return CostumeModelFactory.Instance.Create(costumeMstModel, costumeDataModel);
        }

        public List<CostumeModel> GetCostumeModelList(List<CostumeDataModel> costumeDataModelList) 
        {
            var costumeModelList = new List<CostumeModel>();
            // The master table is read once, outside the loop, so it is not queried again for each
            // data model.
            var costumeMstModelList = CostumeMstModelRepository.Instance.GetAll();
            for (var i = 0; i < costumeDataModelList.Count; i++) {
                var currentcostumeDataModel = costumeDataModelList[i];
                // Every data model must carry a costumeDataRecord, since its costumeMstId is read
                // here; the output keeps the order of the input list.
                var costumeModel = GetCostumeModelById(currentcostumeDataModel.costumeDataRecord.costumeMstId, costumeMstModelList, currentcostumeDataModel);
                costumeModelList.Add(costumeModel);
            }
            return costumeModelList;
        }
    }
}
