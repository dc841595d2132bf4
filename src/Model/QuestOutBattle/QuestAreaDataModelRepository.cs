/*
 * Loads the quest area list for a map screen. A coroutine sends the area map request and waits for
 * its success handler. It then passes the caller the area models read from the local Rdb, together
 * with the hard-mode flag, the forced-release flag and the movie data from the response.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Net.Http.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    ///     クエストエリア達成情報取得アクセスを行うRepository
    /// </summary>
    public class QuestAreaDataModelRepository : AriesSingleton<QuestAreaDataModelRepository>
    {
        /// <summary>
        ///     クエストエリア達成情報のリストを取得
        /// </summary>
        /// <param name="questMapMstId">クエストマップのマスターID</param>
        /// <param name="callback">(ハードモードが選択できるかどうか） （クエストエリアDataModelのリスト）</param>
        /// <param name="onError">onError</param>
        public IEnumerator GetModelListByQuestMapMstId(int questMapMstId,
            System.Action<bool, bool, List<QuestAreaDataModel>, QuestAreaMovieDataModel> callback,
            System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var hasFinished = false;
            var canHardMode = false;
            var enableForceAreaRelease = false;
            QuestAreaMovieDataModel questAreaMovieDataModel = null;
            var list = new List<QuestAreaDataModel>();
            // The area models are read from the local table inside the success handler, after the
            // response has arrived. Only this handler sets hasFinished. onError leaves it false,
            // so after a failure the wait never ends and callback is not invoked.
            QuestOutBattleApi.GetAliceAreaMapList(questMapMstId, res =>
            {
                list = GetQuestMapMstId(questMapMstId);
                canHardMode = res.isHardView;
                enableForceAreaRelease = res.enableForceAreaRelease;
                questAreaMovieDataModel =
                    AriesSingleton<QuestAreaMovieDataModelFactory>.Instance.Create(res.questMovieData);
                hasFinished = true;
            }, onError);
            yield return new WaitUntil(() => hasFinished);
            callback(canHardMode, enableForceAreaRelease, list, questAreaMovieDataModel);
        }

        /// <summary>
        ///     クエストエリア達成情報のリストを取得
        /// </summary>
        /// <param name="questMapMstId">クエストマップのマスターID</param>
        /// <returns>クエストエリアDataModelのリスト</returns>
        public List<QuestAreaDataModel> GetQuestMapMstId(int questMapMstId)
        {
            var list = AriesSingleton<Rdb>.Instance.GetDataSync<QuestAreaPercentRecord>(null);
            // Wraps every QuestAreaPercentRecord in the local table in table order, one model per
            // row. An empty table yields an empty list.
            return list.Select(questAreaPercentRecord =>
                    AriesSingleton<QuestAreaDataModelFactory>.Instance.Create(questAreaPercentRecord))
                .ToList();
        }
    }
}
