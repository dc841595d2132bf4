/*
 * Fetches the player's login bonus data from the server and passes it to a callback as a list of
 * models, each built through LoginBonusDataModelFactory. It is a Unity coroutine: it starts the
 * request, then yields until the success or error handler sets the done flag. On failure only
 * onError is called; on success only the callback is called.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Util;
using Alice.Net.Http.MyPage;

namespace Alice.Model.MyPage {

  //----------------------------------------
  // ログインボーナスリポジトリを表すクラス
  //----------------------------------------
  public class LoginBonusDataModelRepository : AriesSingleton<LoginBonusDataModelRepository>
  {
    public IEnumerator GetAllLoginBonusDataModel(Action<List<LoginBonusDataModel>> callback, Action<IEnumerable<TelvonexResError>> onError = null)
    {
      List<LoginBonusDataModel> loginBonusDataModelList = null;
      // Both flags are captured by the handler lambdas. The error handler sets both of them, so
      // the wait below also ends when the request fails.
      bool isDone = false;
      bool isFailed = false;

      // サーバーから
      if (CollectionUtil.IsNullOrEmpty(loginBonusDataModelList))
      {
        // Each entry of the response's loginBonusDataList becomes one model in the same order, so
        // an empty response list gives an empty model list.
        LoginBonusApi.GetLoginBonusData((res) =>
         {
           // 全て取得
           loginBonusDataModelList = res.loginBonusDataList.Select(x => LoginBonusDataModelFactory.Instance.Create(x)).ToList();

           // もしデータが存在しなかったら
           if (loginBonusDataModelList == null)
           {
             Debug.Log("ログインボーナスデータが存在しません。");
           }
           isDone = true;
         }, (errors) =>
         {
           isFailed = true;
           isDone = true;
           if (onError != null) onError(errors);
         });
      }

      // データがセットされるまで待ちます。
      yield return new WaitWhile(() => !isDone);

      // The wait ends once the request has completed; on failure the error handler has
      // already been called and the callback is skipped.
      if (isFailed) yield break;
      callback(loginBonusDataModelList);
    }

  }

}
