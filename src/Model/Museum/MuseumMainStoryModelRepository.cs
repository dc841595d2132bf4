/*
 * Fetches main scenario progress for a quest map through the museum API and passes the response,
 * wrapped by the factory, to the caller's callback.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Museum;
using Aries.Common;
using Aries.Http;
using UnityEngine;

namespace Alice.Model.Museum
{
	public class MuseumMainStoryModelRepository : AriesSingleton<MuseumMainStoryModelRepository>
	{
		/// <summary>
		/// API通信で「MuseumMainStory」情報を取得するメソッド
		/// </summary>
		/// <param name="questMapMstId">クエストマップマスタID</param>
		/// <param name="callback">成功時の処理</param>
		/// <param name="onError">失敗時の処理</param>
		public void GetMuseumMainStoryModel (int questMapMstId , Action<MuseumMainStoryModel> callback , Action<IEnumerable<TelvonexResError>> onError = null)
		{
			MuseumApi.GetMainScenarioProgress (questMapMstId , ( GetMainScenarioProgressRes res ) => {
				// A null response only logs and returns, so neither callback nor onError runs and
				// the caller receives nothing.
				if ( res == null ) {
					Debug.Log ("MuseumMainStory情報が存在しません。");
					return;
				}

				callback.Invoke (MuseumMainStoryModelFactory.Instance.Create (res));
			} , onError);
		}
	}
}
