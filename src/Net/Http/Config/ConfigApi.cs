/*
 * Fetches the server config and stores the whole reply in the Kvs store. It copies the purchase
 * check-order and cleaning settings into static fields, and this happens before the caller's
 * callback runs.
 */
using System;
using System.Collections.Generic;
using Alice.Data.CardMerge;
using Alice.Data.Chat;
using Alice.Data.Guild;
using Alice.Data.Gvg;
using Alice.Data.QuestOutBattle;
using Alice.Data.StoreUrl;
using Alice.Data.User;
using Alice.Manager.Clean;
using Alice.Model.Common;
using Alice.Net.Http.Common;
using AG.Controller;
using AG.Net;
using SELVARIA.Controller;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Config
{
	public class ConfigApi
	{
		private const string GetConfigUrl = "/api/config/get_config";

		private const string GetPushNotificationConfigUrl = "/api/user_config/get_user_config";

		private const string UpdatePushNotificationConfigUrl = "/api/user_config/update_user_config";

		private static Action<GetConfigRes> getConfigOnSuccess;

		public static void GetConfig(Action<GetConfigRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			Action<GetConfigRes> stackOnSuccess = onGetConfig;
			// Delegate combination runs onGetConfig first and callback second, so the caller sees
			// the stored values. A null callback leaves only onGetConfig.
			AppMsgPackDataApi.Post("/api/config/get_config", stackOnSuccess + callback, onError);
			void onGetConfig(GetConfigRes res)
			{
				AriesSingleton<Kvs>.Instance.SetDataRecursive(res);
				// Each section is optional; a missing one leaves the current static values in
				// place.
				if (res.purchaseConfig != null)
				{
					AGShop.CHECK_ORDER_WAIT_SEC = res.purchaseConfig.checkOrder.frequency;
					AGShop.CHECK_ORDER_TIMES = res.purchaseConfig.checkOrder.times;
				}
				if (res.cleaningConfig != null)
				{
					CleanUiManager.unlimitedMaxRank = res.cleaningConfig.freeLevel;
				}
			}
		}
	}
	/// <summary>
	/// Cleaning section of the config reply; freeLevel becomes CleanUiManager.unlimitedMaxRank.
	/// </summary>
	[Serializable]
	public class CleanConfig
	{
		public int freeLevel;
	}
}
