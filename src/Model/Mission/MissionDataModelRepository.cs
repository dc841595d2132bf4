/*
 * Turns mission data records into MissionDataModel objects through MissionDataModelFactory,
 * reading them from the local Rdb store or from a sequence the caller passes in. GetMissionData is
 * a coroutine: it starts the MissionApi request, waits until either callback has fired, and then
 * hands callback the models read back from Rdb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mission;
using Alice.Net.Http.Mission;
using Alice.Util;
using Aries.Common;
using Aries.Http;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.Mission
{
    public class MissionDataModelRepository : AriesSingleton<MissionDataModelRepository>
    {
        public IEnumerator GetMissionData(Action<List<MissionDataModel>> callback, Action<IEnumerable<TelvonexResError>> onError) {
            var isFinished = false;
            List<MissionDataModel> missionDataModelList = null;

            MissionApi.GetMissionDataList((GetMissionDataRes res) => {
                isFinished = true;
                // The models come from GetAll reading the local Rdb store.
                missionDataModelList = MissionDataModelRepository.Instance.GetAll();
            }, errors => {
                isFinished = true;
                onError?.Invoke(errors);
            });

            // The wait lasts until the request succeeds or fails. On error only onError runs,
            // and callback is not invoked.
            yield return new WaitWhile(() => !isFinished);
            // An empty list still reaches callback; the list stays null only on the error path.
            if (missionDataModelList != null) {
                callback.Invoke(missionDataModelList);
            }
            yield break;
        }

        public List<MissionDataModel> GetAll() {
            var missionDataRecordList = Rdb.Instance.GetDataSync<MissionDataRecord>();
            return missionDataRecordList.Select(missionDataRecord => {
                return MissionDataModelFactory.Instance.Create(missionDataRecord);
            }).ToList();
        }

        public IEnumerable<MissionDataModel> GetByRecord(IEnumerable<MissionDataRecord> missionDataRecordList) {
            // Select is deferred, so each enumeration of the result calls the factory again and
            // yields new model instances.
            return missionDataRecordList.Select(missionDataRecord => {
                return MissionDataModelFactory.Instance.Create(missionDataRecord);
            });
        }

        public MissionDataModel GetMissionDataId(int missionDataId) {
            // With no matching missionDataId, FirstOrDefault yields the record type's default, and
            // the model wraps that.
            return MissionDataModelFactory.Instance.Create(Rdb.Instance.GetDataSync<MissionDataRecord>(record => record.missionDataId == missionDataId).FirstOrDefault());
        }

        //**********デバッグ用**********
        public void DebugDeletePresentBoxDataRecord() {
            Rdb.Instance.DeleteAll<MissionDataRecord>();
        }
    }
}
