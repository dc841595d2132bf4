/*
 * Reads medal trade data records from the local Rdb store and wraps them through
 * MedalTradeDataModelFactory. GetMedalTradeModelList requests data from MedalTradeApi first and
 * rereads the whole local table in the success callback; the other lookups query the store
 * directly. Because the factory does not map null to null, single lookups that miss return a model
 * wrapping a null record, so callers test results with IsRecordAvailable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.MedalTrade;
using Alice.Data.Mst;
using Alice.Net.Http.MedalTrade;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade {
    public class MedalTradeDataModelRepository : AriesSingleton<MedalTradeDataModelRepository>
    {
        /// <summary>
        /// Rdbのデータを更新して取得する
        /// </summary>
        /// <param name="callback">正常に通信が終了した時に呼び出されます</param>
        /// <param name="onError">エラー時に呼ばれます</param>
        /// <returns></returns>
        public IEnumerator GetMedalTradeModelList( System.Action<List<MedalTradeDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null )
        {
            // Set by the success callback; the coroutine yields each frame until it is true, then
            // invokes callback with the reread list.
            bool isMedalTradeDataReceivedFinished = false;
            List<MedalTradeDataModel> medalTradeDataModelList = null;

            if (CollectionUtil.IsNullOrEmpty(medalTradeDataModelList))
            {
                MedalTradeApi.GetMedalTradeData( GetMedalTradeDataRes =>
                {
                    // The response object is not read; the list is rebuilt from every record in
                    // the local table.
                    medalTradeDataModelList = MedalTradeDataModelRepository.Instance.GetAll();

                    isMedalTradeDataReceivedFinished = true;
                }, onError );
            }
            else
            {
                isMedalTradeDataReceivedFinished = true;
            }

            yield return new WaitWhile( () => !isMedalTradeDataReceivedFinished );

            callback.Invoke( medalTradeDataModelList );
        }

        public List<MedalTradeDataModel> GetAll()
        {
            var medalTradeDataRecords = Rdb.Instance.GetDataSync<MedalTradeDataRecord>();

            return medalTradeDataRecords.Select( medalTradeDataRecord =>
            {
                return MedalTradeDataModelFactory.Instance.Create( medalTradeDataRecord );
            } ).ToList();
        }

        public MedalTradeDataModel GetByMetalTradeDataId( int medalTradeDataId )
        {
            // With no match, the result is a non-null model holding a null record, not null.
            return MedalTradeDataModelFactory.Instance.Create( Rdb.Instance.GetDataSync<MedalTradeDataRecord>().Find( ( record ) => record.medalTradeDataId == medalTradeDataId ) );
        }

        public MedalTradeDataModel GetByMetalTradeMstId( int medalTradeMstId )
        {
            // Returns the first record with this medal trade master id, in list order, or a model
            // wrapping null.
            return MedalTradeDataModelFactory.Instance.Create( Rdb.Instance.GetDataSync<MedalTradeDataRecord>().Find( ( record ) => record.medalTradeMstId == medalTradeMstId ) );
        }

        public void DebugDeleteMedalTradeDataRecord()
        {
            Rdb.Instance.DeleteAll<MedalTradeDataRecord>();
        }

        public bool IsRecordAvailable( MedalTradeDataModel medalTradeDataModel )
        {
            // True only when the model exists and wraps a record; this check is needed because the
            // single lookups above always return a model.
            return !ReferenceEquals( null, medalTradeDataModel ) &&
                   !ReferenceEquals( null, medalTradeDataModel.medalTradeDataRecord );
        }
    }
}
