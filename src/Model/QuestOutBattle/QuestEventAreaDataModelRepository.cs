/*
 * GetModelList is a coroutine. It asks QuestOutBattleApi for the event area list, waits until
 * either handler runs, then passes the models rebuilt from the local Rdb store by GetAll to the
 * callback. GetAll can also be called on its own for a synchronous read of the stored records.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Aries.Common;
using Alice.Data.QuestOutBattle;
using Alice.Net.Http.QuestOutBattle;
using Aries.Http;
using System;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventAreaDataModelRepository : AriesSingleton<QuestEventAreaDataModelRepository>
	{
		public QuestEventAreaDataModelRepository ()
		{
		}

		public IEnumerator GetModelList (Action<List<QuestEventAreaDataModel>> callback, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			var hasFinished = false;
			// This read happens before the request, so that after an error the callback still gets
			// what the local store held beforehand.
			var questEventAreaDataModelList = GetAll ();

			QuestOutBattleApi.GetAliceEventAreaList (res => {
				// The success handler ignores res and reads the store again, so the callback sees
				// the records as stored once the call has returned.
				questEventAreaDataModelList = GetAll ();
				hasFinished = true;
			}, errors => {
				if (onError != null) {
					// onError is optional, and the main callback is still invoked after an error.
					onError (errors);
				}
				hasFinished = true;
			});

			// The callback runs only after the success or error handler has set hasFinished.
			yield return new WaitUntil (() => hasFinished);

			callback (questEventAreaDataModelList);
		}

		public List<QuestEventAreaDataModel> GetAll ()
		{
			//Note: この機能は使わないかもしれないため、sync版使用。
			var questEventAreaListRecord = AriesSingleton<Rdb>.Instance.GetDataSync<EventAreaListRecord> ();

			// A new list is built on each call, and an empty store gives an empty list.
			return questEventAreaListRecord.Select (record => AriesSingleton<QuestEventAreaDataModelFactory>.Instance.Create (record)).ToList ();
		}
	}
}
