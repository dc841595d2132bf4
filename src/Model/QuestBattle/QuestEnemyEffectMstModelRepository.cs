/*
 * Looks up enemy effect master rows from Rdb and wraps them through
 * QuestEnemyEffectMstModelFactory. GetAll returns a lazy Select that builds new models on each
 * enumeration. The single lookups take the first matching row with List.Find, and when nothing
 * matches they still return a model over a null record rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.Mst;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestEnemyEffectMstModelRepository : AriesSingleton<QuestEnemyEffectMstModelRepository>
    {
        
        /// <summary>
        /// 全エネミーエフェクトマスタ情報を取得
        /// </summary>
        /// <returns>全エネミーエフェクトマスタ情報</returns>
        public IEnumerable<QuestEnemyEffectMstModel> GetAll()
        {
            List<QuestEnemyEffectMstRecord> questEnemyEffectMsts = AriesSingleton<Rdb>.Instance.GetDataSync<QuestEnemyEffectMstRecord>();

            return questEnemyEffectMsts.Select(questEnemyEffectRecord =>
                AriesSingleton<QuestEnemyEffectMstModelFactory>.Instance.Create(questEnemyEffectRecord));
        }

        /// <summary>
        /// EnemyEffectマスタ取得
        /// </summary>
        /// <param name="questEnemyEffectMstId">エネミーエフェクトマスタID</param>
        /// <returns>EnemyEffectマスタ情報</returns>
        public QuestEnemyEffectMstModel GetByQuestEnemyEffectMstId(int questEnemyEffectMstId)
        {
            // A missing id still yields a non-null model, so callers must check its
            // questEnemyEffectstRecord field.
            var questEnemyEffectMstModel = AriesSingleton<QuestEnemyEffectMstModelFactory>.Instance.Create(
                AriesSingleton<Rdb>.Instance.GetDataSync<QuestEnemyEffectMstRecord>()
                    .Find(record => record.questEnemyEffectMstId == questEnemyEffectMstId));

            return questEnemyEffectMstModel;
        }

        /// <summary>
        /// EnemyEffectマスタ取得
        /// kindとskillMstIdを指定して取得
        /// </summary>
        /// <param name="kind">エネミーエフェクトマスタ種別</param>
        /// <param name="skillMstId">スキルマスタID</param>
        /// <returns>QuestEnemyEffectMstModel</returns>
        public QuestEnemyEffectMstModel GetByKindAndSkillMstId(int kind, int skillMstId)
        {
            // Both kind and skillMstId must match; when several rows match, the first in list
            // order wins, and no match gives a model over null.
            var questEnemyEffectMstModel = AriesSingleton<QuestEnemyEffectMstModelFactory>.Instance.Create(
                AriesSingleton<Rdb>.Instance.GetDataSync<QuestEnemyEffectMstRecord>()
                    .Find(record => record.skillMstId == skillMstId && record.kind == kind));

            return questEnemyEffectMstModel;
        }
    }
}
