/*
 * Wraps TelvonexDataAPI posts so each call resolves its URL through AppUrl.GetApiUrl and counts
 * the requests that are open. Foreground calls show the API mask and raise frontConnectionCount.
 * Background calls only raise the total. A successful reply lowers the counts, hides the mask once
 * no foreground call is left, and then hands the payload to the caller. An error clears both
 * counts, hides every mask and passes the error list on.
 */
using System;
using System.Collections.Generic;
using Alice.Config;
using Alice.Model.Mst;
using Alice.View.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Net.Http.Common
{
	public class AppMsgPackDataApi
	{
		/// <summary>
		/// Open foreground requests; the API mask stays up while this is above zero.
		/// </summary>
		private static int frontConnectionCount;

		/// <summary>
		/// Open requests of either kind, foreground or background.
		/// </summary>
		private static int totalConnectionCount;

		public static ITelvonexAPI<Req, Res> Post<Req, Res>(string url, Req request, Action<Res> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null, bool isBackgroundConnection = false) where Req : AppReqBase where Res : AppResBase
		{
			return post(url, request, onSuccess, onError, isBackgroundConnection);
		}

		/// <summary>
		/// Clears both counts and leaves the masks alone; the error paths do this before hiding all
		/// masks.
		/// </summary>
		public static void ResetConnectionCount()
		{
			totalConnectionCount = 0;
			frontConnectionCount = 0;
		}

		private static ITelvonexAPI<Req, Res> post<Req, Res>(string url, Req req, Action<Res> onSuccessCallback, Action<IEnumerable<TelvonexResError>> onErrorCallback, bool isBackgroundConnection = false) where Req : AppReqBase where Res : AppResBase
		{
			totalConnectionCount++;
			if (!isBackgroundConnection)
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
				frontConnectionCount++;
			}
			Debug.Log(AppUrl.GetApiUrl(url));
			// With five or more foreground requests open, the URL and the count are logged in
			// large text.
			if (frontConnectionCount >= 5)
			{
				Debug.Log("<size=15>[SPARKGEAR] url: " + url + "</size>");
				Debug.Log("<size=15>[SPARKGEAR] FrontConnectionCount: " + frontConnectionCount + "</size>");
			}
			ITelvonexAPI<Req, Res> result = TelvonexDataAPI.Post(AppUrl.GetApiUrl(url), req, delegate(TelvonexResContainer<Res> res)
			{
				totalConnectionCount--;
				if (!isBackgroundConnection)
				{
					frontConnectionCount--;
				}
				// This check also runs for background replies. Example: two foreground posts raise
				// the count to 2; the first reply drops it to 1 and the mask stays; the second
				// drops it to 0 and the mask hides.
				if (frontConnectionCount <= 0)
				{
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
				}
				onSuccess(res, onSuccessCallback);
			}, delegate(TelvonexResContainer<Res> error)
			{
				// One failure zeroes both counts while other requests may still be pending. A
				// later success from those takes the count below zero, and the <= 0 check still
				// treats that as idle.
				ResetConnectionCount();
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
				onError(error.errors, onErrorCallback);
			});
			return result;
		}

		/// <summary>
		/// Overload for endpoints with no request body; it also forwards onConnectError to
		/// TelvonexDataAPI.Post.
		/// </summary>
		public static ITelvonexAPI<TelvonexEmptyReq, Res> Post<Res>(string url, Action<Res> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null, bool isBackgroundConnection = false, Action<ITelvonexAPI, AriesHttpException> onConnectError = null) where Res : AppResBase
		{
			return post(url, onSuccess, onError, isBackgroundConnection, onConnectError);
		}

		private static ITelvonexAPI<TelvonexEmptyReq, Res> post<Res>(string url, Action<Res> onSuccessCallback, Action<IEnumerable<TelvonexResError>> onErrorCallback, bool isBackgroundConnection, Action<ITelvonexAPI, AriesHttpException> onConnectError) where Res : AppResBase
		{
			totalConnectionCount++;
			if (!isBackgroundConnection)
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
				frontConnectionCount++;
			}
			if (frontConnectionCount >= 5)
			{
				Debug.Log("<size=15>url: " + url + "</size>");
				Debug.Log("<size=15>FrontConnectionCount: " + frontConnectionCount + "</size>");
			}
			ITelvonexAPI<TelvonexEmptyReq, Res> result = TelvonexDataAPI.Post(AppUrl.GetApiUrl(url), delegate(TelvonexResContainer<Res> res)
			{
				totalConnectionCount--;
				if (!isBackgroundConnection)
				{
					frontConnectionCount--;
				}
				if (frontConnectionCount <= 0)
				{
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
				}
				onSuccess(res, onSuccessCallback);
			}, delegate(TelvonexResContainer<Res> error)
			{
				totalConnectionCount = 0;
				frontConnectionCount = 0;
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
				onError(error.errors, onErrorCallback);
			}, delegate
			{
			}, onConnectError);
			return result;
		}

		/// <summary>
		/// Hands only the container's payload to the callback; a null callback is skipped.
		/// </summary>
		private static void onSuccess<Res>(TelvonexResContainer<Res> res, Action<Res> callback)
		{
			if (callback != null)
			{
				callback(res.payload);
			}
		}

		/// <summary>
		/// Passes the error array on as an IEnumerable; a null callback is skipped.
		/// </summary>
		private static void onError(TelvonexResError[] errors, Action<IEnumerable<TelvonexResError>> callback)
		{
			if (callback != null)
			{
				callback(errors);
			}
		}
	}
}
