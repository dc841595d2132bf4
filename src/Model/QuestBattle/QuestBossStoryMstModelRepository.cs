/*
 * Reads boss story master rows from Rdb, loads each distinct voice cue sheet through SoundManager,
 * then wraps the rows in models. The sheet loading runs eagerly when a method is called, but the
 * returned Select is lazy, so sheets are loaded even if the result is never enumerated. Each call
 * repeats the LoadCueSheet calls for its rows.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.Mst;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using Aries.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Model.QuestBattle
{
    public class QuestBossStoryMstModelRepository : AriesSingleton<QuestBossStoryMstModelRepository>
    {
        
        /// <summary>
        /// 全クエストボスストーリーマスタ情報を取得
        /// </summary>
        /// <returns>全クエストボスストーリーマスタ情報を取得</returns>
        public IEnumerable<QuestBossStoryMstModel> GetAll()
        {
            List<QuestBossStoryMstRecord> QuestBossStoryMsts = AriesSingleton<Rdb>.Instance.GetDataSync<QuestBossStoryMstRecord>();

            // Distinct collapses shared sheets, so five rows spread over two sheets cause two
            // LoadCueSheet calls.
            QuestBossStoryMsts.Select(x => x.voiceQueueSheet).Distinct().ForEach(x =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(x, true, false);
            });

            return QuestBossStoryMsts.Select(questBossStoryRecord =>
                AriesSingleton<QuestBossStoryMstModelFactory>.Instance.Create(questBossStoryRecord));
        }

        /// <summary>
        /// 指定ウェーブのクエストボスストーリーマスタ情報を取得
        /// </summary>
        /// <returns>指定ウェーブのクエストボスストーリーマスタ情報</returns>
        public IEnumerable<QuestBossStoryMstModel> GetByQuestBossWaveMstId(int questWaveMstId)
        {
            // ToList runs the wave filter once, so the sheet loading and the returned Select both
            // work on the same filtered rows.
            List<QuestBossStoryMstRecord> QuestBossStoryMsts = AriesSingleton<Rdb>.Instance.GetDataSync<QuestBossStoryMstRecord>().Where(record => record.questWaveMstId == questWaveMstId).ToList();

            QuestBossStoryMsts.Select(x => x.voiceQueueSheet).Distinct().ForEach(x =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(x, true, false);
            });

            return QuestBossStoryMsts.Select(questBossStoryRecord => AriesSingleton<QuestBossStoryMstModelFactory>.Instance.Create(questBossStoryRecord));
        }

        /// <summary>
        /// 指定IDのクエストボスストーリーマスタ情報を取得
        /// </summary>
        /// <returns>指定IDのクエストボスストーリーマスタ情報</returns>
        public QuestBossStoryMstModel GetByQuestBossStoryMstId(int questBossStoryMstId)
        {
            // The id must exist: Find gives null otherwise, and reading VoiceQueueSheet on the
            // wrapped null below throws.
            var questBossStoryMstModel = AriesSingleton<QuestBossStoryMstModelFactory>.Instance.Create(AriesSingleton<Rdb>.Instance.GetDataSync<QuestBossStoryMstRecord>().Find(record => record.questBossStoryMstId == questBossStoryMstId));
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(questBossStoryMstModel.VoiceQueueSheet, true, false);

            return questBossStoryMstModel;
        }
    }
}
