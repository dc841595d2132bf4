/*
 * Costume endpoints that refresh the local Rdb from the server reply before handing that reply to
 * the caller. Each call combines a local handler with the caller's callback. The handler's
 * delete-and-register step runs first, so the callback reads the updated tables.
 */
using System;
using System.Collections.Generic;
using Alice.Data.Costume;
using Alice.Data.User;
using Alice.Net.Http.Common;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Costume
{
	public class CostumeApi
	{
		[MsgpackTypemap]
		public class SetCostumeDataReq : AppReqBase
		{
			public int costumeMstId;
		}

		[MsgpackTypemap]
		public class SetCostumeDataRes : AppResBase
		{
			public bool result;

			public string message;
		}

		private const string GetCostumeDataListUrl = "/api/costume/get_costume_data_list";

		private const string SetCostumeDataUrl = "/api/costume/set_costume_data";

		private static Action<CostumeDataRes> getCostumeDataListOnSuccess;

		private static Action<SetCostumeDataRes> setCostumeDataOnSuccess;

		public static void GetCostumeDataList(Action<CostumeDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<CostumeDataRes> stackCallback = onGetCostumeDataList;
			AppMsgPackDataApi.Post("/api/costume/get_costume_data_list", stackCallback + callback, onError);
			void onGetCostumeDataList(CostumeDataRes res)
			{
				// Deleting every CostumeDataRecord first means costumes absent from the reply do
				// not stay in the local tables.
				AriesSingleton<Rdb>.Instance.DeleteAll<CostumeDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			}
		}

		public static void SetCostumeData(int costumeMstId, Action<SetCostumeDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<SetCostumeDataRes> stackOnSuccess = onSetCostumeData;
			// The request carries only the chosen costume's master id.
			SetCostumeDataReq setCostumeDataReq = new SetCostumeDataReq();
			setCostumeDataReq.costumeMstId = costumeMstId;
			AppMsgPackDataApi.Post("/api/costume/set_costume_data", setCostumeDataReq, stackOnSuccess + callback, onError);
			void onSetCostumeData(SetCostumeDataRes res)
			{
				// Clears every local UserDataRecord before registering the reply, so the callback
				// runs after that table has been rewritten.
				AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
			}
		}
	}
}
