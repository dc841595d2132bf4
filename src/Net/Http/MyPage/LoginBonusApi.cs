/*
 * Fetches the login bonus record list with one MessagePack POST and forwards it to an optional
 * callback, storing nothing locally.
 */
using System;
using System.Collections.Generic;

using Aries.Common;

using Aries.Http;
using Alice.Data.MyPage;
using Alice.Net.Http.Common;

using MsgPack;
using MsgPack.Serialization;



namespace Alice.Net.Http.MyPage
{
	/// <summary>
	/// LoginBonus api.
	/// </summary>
	public class LoginBonusApi
	{
		const string GetLoginBonusDataListUrl = "/api/login_bonus/get_login_bonus_data_list";


		[MsgpackTypemap]
		public class GetLoginBonusDataRes : AppResBase
		{			
			public Alice.Data.MyPage.LoginBonusDataRecord[] loginBonusDataList;
		}



		/// <summary>
		/// GetLoginBonusData
		/// </summary>
		public static void GetLoginBonusData(
			Action<GetLoginBonusDataRes> callback = null,
			Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// The null check here is what allows callback to default to null. The wrapper itself
			// is always passed to Post.
			Action<GetLoginBonusDataRes> orgSuccess = res =>
			{
				if (callback != null)
				{
					callback(res);
				}
			};

			AppMsgPackDataApi.Post<GetLoginBonusDataRes>(
				GetLoginBonusDataListUrl,
				orgSuccess,
				onError);
		}
	}
}
