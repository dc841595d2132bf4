/*
 * A factory wraps one boss story master record in a model whose properties read that record's
 * fields directly. Nothing is looked up or checked, so a null record gives a model whose every
 * property access throws NullReferenceException. QuestBossStoryMstModelRepository creates these
 * models after loading their voice cue sheets.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestBossStoryMstModelFactory : AriesSingleton<QuestBossStoryMstModelFactory>
    {
        public QuestBossStoryMstModel Create(QuestBossStoryMstRecord questBossStoryMstRecord)
        {
            return new QuestBossStoryMstModel(questBossStoryMstRecord);
        }
    }

    public class QuestBossStoryMstModel
    {
        /// <summary>
        /// Held by reference, so properties show the record's current field values.
        /// </summary>
        QuestBossStoryMstRecord questBossStoryMstRecord;

        /// <summary>
        /// Public, so the model can also be built without the factory, which does nothing beyond
        /// calling this.
        /// </summary>
        public QuestBossStoryMstModel(QuestBossStoryMstRecord questBossStoryMstRecord)
        {
            this.questBossStoryMstRecord = questBossStoryMstRecord;
        }

        /// <summary>
        /// ボスストーリーマスタID
        /// </summary>
        public int QuestBossStoryMstId
        {
            get { return questBossStoryMstRecord.questBossStoryMstId; }
        }

        /// <summary>
        /// クエストステージマスタID
        /// </summary>
        public int QuestStageMstId
        {
            get { return questBossStoryMstRecord.questStageMstId; }
        }

        /// <summary>
        /// クエストウェーブマスタID
        /// </summary>
        public int QuestWaveMstId
        {
            get { return questBossStoryMstRecord.questWaveMstId; }
        }

        /// <summary>
        /// ストーリー番号
        /// </summary>
        public int StoryNo
        {
            // The repository applies no ordering, so callers sort by this number if they need
            // story order.
            get { return questBossStoryMstRecord.storyNo; }
        }

        /// <summary>
        /// ストーリーテキスト
        /// </summary>
        public string StoryText
        {
            get { return questBossStoryMstRecord.storyText; }
        }

        /// <summary>
        /// ストーリー表示時間
        /// </summary>
        public int StoryViewTime
        {
            get { return questBossStoryMstRecord.storyViewTime; }
        }

        /// <summary>
        /// サムネイル位置
        /// </summary>
        public int ThumbPosition
        {
            get { return questBossStoryMstRecord.thumbPosition; }
        }

        /// <summary>
        /// サムネイルリソース名
        /// </summary>
        public string ThumbResourceName
        {
            get { return questBossStoryMstRecord.thumbResourceName; }
        }

        /// <summary>
        /// AssetBundleファイル名
        /// </summary>
        public string AssetBundleName
        {
            get { return questBossStoryMstRecord.assetBundleName; }
        }

        /// <summary>
        /// 音声キューシート
        /// </summary>
        public string VoiceQueueSheet
        {
            // Cue sheet name that QuestBossStoryMstModelRepository passes to
            // SoundManager.LoadCueSheet before handing out models.
            get { return questBossStoryMstRecord.voiceQueueSheet; }
        }

        /// <summary>
        /// 音声キュー
        /// </summary>
        public string VoiceQueueName
        {
            // Cue name paired with VoiceQueueSheet.
            get { return questBossStoryMstRecord.voiceQueueName; }
        }
    }
}
