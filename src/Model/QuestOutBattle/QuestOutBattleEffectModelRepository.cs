/*
 * Keeps one local record of pending quest screen effects in the Rdb singleton and hands it out as
 * a model. Get reads the record through GetRecord, which falls back to a default record, and
 * passes it to the factory singleton. Each Done method reads the record, sets one flag to false
 * and writes it back through UpdateRecord. UpdateRecord first deletes every stored row, so these
 * writes leave a single row.
 */
using System.Linq;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    // 物語演出情報
    public class QuestOutBattleEffectModelRepository : AriesSingleton<QuestOutBattleEffectModelRepository>
    {
        public QuestOutBattleEffectModel Get()
        {
            var record = GetRecord();
            return AriesSingleton<QuestOutBattleEffectModelFactory>.Instance.Create(record);
        }

        /// <summary>
        /// Reads only the first row. With an empty table it returns a new record from the
        /// parameterless constructor, so the Done methods still work and their write creates the
        /// row.
        /// </summary>
        private QuestOutBattleEffectRecord GetRecord()
        {
            var record =
                AriesSingleton<Rdb>.Instance.GetDataSync<QuestOutBattleEffectRecord>().FirstOrDefault();
            if (record == null)
            {
                record = new QuestOutBattleEffectRecord();
            }

            return record;
        }

        /// <summary>
        /// Deleting before inserting keeps the single-row rule whatever the insert does with rows
        /// already stored.
        /// </summary>
        public void UpdateRecord(QuestOutBattleEffectRecord record)
        {
            Delete();
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(record);
        }

        // 物語演出情報 削除処理 --> 基本的に 1レコード管理
        public void Delete()
        {
            AriesSingleton<Rdb>.Instance.DeleteAll<QuestOutBattleEffectRecord>();
        }

        // 新しい 章 の 演出が 終えたこと を 物語演出情報 に登録する
        public void DoneNewAreaEffect()
        {
            // For example, with doReleaseNewArea and doRankUp both stored as true, this call sets
            // only doReleaseNewArea to false and leaves doRankUp true, because the whole record is
            // read, one field is changed and all of it is written back.
            var record = GetRecord();
            record.doReleaseNewArea = false;
            UpdateRecord(record);
        }

        // 新しい マップ の 演出が 終えたこと を 物語演出情報 に登録する
        public void DoneNewMapEffect()
        {
            var record = GetRecord();
            record.doReleaseNewMap = false;
            UpdateRecord(record);
        }

        // 並肩作戦 組み入れ の 演出が 終えたこと を 物語演出情報 に登録する
        public void DoneUnitReleaseEffect()
        {
            var record = GetRecord();
            record.doReleaseUnitRelease = false;
            UpdateRecord(record);
        }

        // 神出鬼没 の 演出が 終えたこと を 物語演出情報 に登録する
        public void DoneEventReleaseEffect()
        {
            var record = GetRecord();
            record.doReleaseEventRelease = false;
            UpdateRecord(record);
        }

        // 省エネ演出 の 演出が 終えたこと を 物語演出情報 に登録する
        public void DoneEnergeSavingEffect()
        {
            var record = GetRecord();
            record.doEnergySavingTutorial = false;
            UpdateRecord(record);
        }

        // Rank up 演出 が 終えたこと を 物語演出情報 に登録する
        public void DoneRankUpEffect()
        {
            var record = GetRecord();
            record.doRankUp = false;
            UpdateRecord(record);
        }

        // ステージ初クリア演出に演出が終えたことを登録する
        public void DoneStageFirstClearEffect()
        {
            var record = GetRecord();
            record.doStageFirstClear = false;
            UpdateRecord(record);
        }

        // ミッションコンプリート演出が終えたことを登録する
        public void DoneMissionCompleteEffect()
        {
            var record = GetRecord();
            record.doMissionComplete = false;
            UpdateRecord(record);
        }

        // 告知動画演出が終えたことを登録する
        public void DoneNoticeMovieEffect()
        {
            var record = GetRecord();
            record.doNoticeMovie = false;
            UpdateRecord(record);
        }
    }
}
