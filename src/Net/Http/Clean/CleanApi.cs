/*
 * Drives one cleaning session against the server: check, start, one end-wave post per wave, then
 * either end or retire. Alongside the server calls it keeps currentSpecialPoint in the Kvs store
 * as CleanTempValue. CleanEndWave saves the value it is given, CleanEnd and CleanRetire reset it
 * to 0, and CleanStart reads it before posting and passes it to its callback. The nested
 * MsgpackTypemap classes are the request and response bodies for these endpoints.
 */
using System;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using Aries.Http;
using Alice.Data.User;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Net.Http.Clean
{
	/// <summary>
	/// 清掃APIクラス
	/// </summary>
	public class CleanApi
	{
		private const string CleaningCheckUrl = "/api/cleaning/check";
		/// <summary>
		/// 清掃の未完了データを持っているかどうかのチェック
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void CleanCheck (Action<CleanCheckRes> callback, Action<IEnumerable<TelvonexResError>> onError)
		{
			Action<CleanCheckRes> dummy = res => {
			};

			// Unlike the no-body Post overloads, an empty CleanCheckReq object is sent explicitly.
			CleanCheckReq req = new CleanCheckReq ();
			AppMsgPackDataApi.Post<CleanCheckReq, CleanCheckRes> (CleaningCheckUrl, req, dummy + callback, onError);
		}

		private const string CleaningStartUrl = "/api/cleaning/start";
		/// <summary>
		/// 清掃を開始する
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void CleanStart (int cleaningType, Action<CleanStartRes, int> callback, Action<IEnumerable<TelvonexResError>> onError)
		{
			// Stores the returned user record and updates items through ItemApi.UpdateItem before
			// the caller's callback runs. The sp argument is accepted here but not used.
			Action<CleanStartRes, int> preCallback = (res, sp) => {
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
				Item.ItemApi.UpdateItem(res.itemDataList);
			};

			// Read synchronously before the post. The point value passed to the callback is
			// therefore the one saved by the last CleanEndWave, not one that arrives later. With
			// no stored CleanTempValue it stays 0.
			var spData = AriesSingleton<Kvs>.Instance.GetDataSync<Alice.Data.Clean.CleanTempValue>();
			int currentSpecialPoint = 0;
			if (spData != null) {
                currentSpecialPoint = spData.currentSpecialPoint;
			}
			CleanStartReq req = new CleanStartReq () {
				cleaningType = cleaningType
			};
			// The single-argument success delegate is adapted to the two-argument callbacks by
			// supplying the captured point. preCallback is the left operand, so local data is
			// updated first, and a null callback leaves only preCallback to run.
			AppMsgPackDataApi.Post<CleanStartReq, CleanStartRes> (CleaningStartUrl, req, (res) => {
				(preCallback + callback)(res, currentSpecialPoint);
			}, onError);
		}

		private const string CleaningEndWaveUrl = "/api/cleaning/end_wave";
		/// <summary>
		/// 1WAVEクリアの推測して送信する
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void CleanEndWave (int remainTime, int currentWave, int getAp, int getExp, int getEnemyDown, int currentSpecialPoint, Action<CleanEndWaveRes> callback, Action<IEnumerable<TelvonexResError>> onError)
		{
			// currentSpecialPoint is not part of the request below; it is only saved locally on
			// success. For example, finishing a wave with 30 saves 30, and the next CleanStart
			// reports 30.
			Action<CleanEndWaveRes> dummy = res => {
				var data = new Alice.Data.Clean.CleanTempValue () {
					currentSpecialPoint = currentSpecialPoint,
				};
				AriesSingleton<Kvs>.Instance.SetData(data);
			};

			CleanEndWaveReq req = new CleanEndWaveReq () {
				remainTime = remainTime,
				currentWave = currentWave,
				getAp = getAp,
				getExp = getExp,
				getEnemyDown = getEnemyDown,
			};
			// This handler is chained only into the success callback, so a failed post does not
			// change the stored point.
			AppMsgPackDataApi.Post<CleanEndWaveReq, CleanEndWaveRes> (CleaningEndWaveUrl, req, dummy + callback, onError);
		}

		private const string CleaningEndUrl = "/api/cleaning/end";
		/// <summary>
		/// クリア結果を送信する
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void CleanEnd (int remainTime, int currentWave, int getAp, int getExp, int getEnemyDown, Action<CleanEndRes> callback, Action<IEnumerable<TelvonexResError>> onError)
		{
			// Finishing the session resets the stored point to 0, so the next CleanStart begins
			// from 0.
			Action<CleanEndRes> dummy = res => {
				var data = new Alice.Data.Clean.CleanTempValue () {
					currentSpecialPoint = 0,
				};
				AriesSingleton<Kvs>.Instance.SetData(data);
			};
			CleanEndReq req = new CleanEndReq () {
				remainTime = remainTime,
				currentWave = currentWave,
				getAp = getAp,
				getExp = getExp,
				getEnemyDown = getEnemyDown,
			};
			AppMsgPackDataApi.Post<CleanEndReq, CleanEndRes> (CleaningEndUrl, req, dummy + callback, onError);
		}

		private const string CleaningRetireUrl = "/api/cleaning/retire";
		/// <summary>
		/// 清掃を途中でリタイアする
		/// </summary>
		/// <param name="callback">成功した場合のコールバック</param>
		/// <param name="onError">失敗した場合のエラー通知</param>
		public static void CleanRetire (Action<CleanRetireRes> callback, Action<IEnumerable<TelvonexResError>> onError)
		{
			// Clears every UserDataRecord row before registering the response, then resets the
			// stored point to 0, just as CleanEnd does.
			Action<CleanRetireRes> dummy = res => {
				AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
				AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
				var data = new Alice.Data.Clean.CleanTempValue () {
					currentSpecialPoint = 0,
				};
				AriesSingleton<Kvs>.Instance.SetData(data);
			};

			// No request body is sent, so the retire endpoint receives only the base request data.
			AppMsgPackDataApi.Post<CleanRetireRes> (CleaningRetireUrl, dummy + callback, onError);
		}

		/// <summary>
		/// 一度の清掃の進捗情報
		/// </summary>
		[MsgpackTypemap]
		public class CleanCheckReq : AppReqBase
		{
		}

		/// <summary>
		/// Describes the state of an unfinished session; remainingSecond is the time still left in
		/// it.
		/// </summary>
		[MsgpackTypemap]
		public class CleanCheckRes : AppResBase
		{
			public bool success;
			public string message;
			public int cleaningType;
			public Alice.Data.Item.ItemDataRecord[] itemDataList;
			public int remainingSecond;	// 残りの時間
		}

		[MsgpackTypemap]
		public class CleanStartReq : AppReqBase
		{
			public int cleaningType;
		}

		/// <summary>
		/// 1つの清掃タスクの情報
		/// </summary>
		[MsgpackTypemap]
		public class CleanStartRes : AppResBase
		{
			/// <summary>
			/// Wave data for the started session, with the item list and user record that
			/// preCallback writes to local storage.
			/// </summary>
			public Alice.Data.Clean.CleaningWaveData cleaningWaveData;
			public Alice.Data.Item.ItemDataRecord[] itemDataList;
			public Alice.Data.User.UserDataRecord userData;
		}

		[MsgpackTypemap]
		public class CleanEndWaveReq : AppReqBase
		{
			public int remainTime;
			public int currentWave;
			public int getAp;
			public int getExp;
			public int getEnemyDown;
		}

		[MsgpackTypemap]
		public class CleanEndWaveRes : AppResBase
		{
			public Alice.Data.Clean.CleaningWaveData cleaningWaveData;
		}

		[MsgpackTypemap]
		public class CleanEndReq : AppReqBase
		{
			public int remainTime;
			public int currentWave;
			public int getAp;
			public int getExp;
			public int getEnemyDown;
		}

		[MsgpackTypemap]
		public class CleanEndRes : AppResBase
		{
			public Alice.Data.Clean.CleaningResultData cleaningResultData;
		}

		[MsgpackTypemap]
		public class CleanRetireRes : AppResBase
		{
			public bool success;

			public Alice.Data.User.UserDataRecord userData;
		}
	}
}
