using UnityEngine;

using Alice.Data.Mst;

namespace Alice.Model.Clean
{
    /// <summary>
    /// キャラクター会話Mstモデル.
    /// </summary>
    public class CleaningStoryMstModel
    {
        // 生のデータレコード
        private CleaningStoryMstRecord cleaningStoryMstRecord;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alice.Model.Clean.CleaningStoryMstModel"/> class.
        /// </summary>
        /// <param name="cleaningStoryMstRecord">キャラクター会話Mstレコード.</param>
        public CleaningStoryMstModel(CleaningStoryMstRecord cleaningStoryMstRecord)
        {
            // The record is kept by reference; every property reads it live.
            this.cleaningStoryMstRecord = cleaningStoryMstRecord;
        }

        /// <summary>
        /// ストーリーMst取得.
        /// </summary>
        /// <value>ストーリーMst.</value>
        public CleaningStoryMstRecord CleaningStoryMst
        {
            get { return this.cleaningStoryMstRecord; }
        }

        /// <summary>
        /// キャラクター会話Mstモデルのid.
        /// </summary>
        /// <value>キャラクター会話Mstモデルのid.</value>
        public int CleaningStoryMstId
        {
            get { return this.cleaningStoryMstRecord.cleaningStoryMstId; }
        }

        /// <summary>
        /// キャラクターユニークのId.
        /// </summary>
        /// <value>キャラクターユニークのId.</value>
        public int CharacterUniqueId
        {
            get { return this.cleaningStoryMstRecord.characterUniqueId; }
        }

        /// <summary>
        /// ストーリーのタイプ.
        /// </summary>
        /// <value>ストーリーのタイプ.</value>
        public CleaningStoryType StoryType
        {
            // The stored int is cast without a range check, so a value outside the enum still
            // comes back as a CleaningStoryType.
            get { return (CleaningStoryType)this.cleaningStoryMstRecord.storyType; }
        }

        /// <summary>
        /// ストーリーの開始時間.
        /// </summary>
        /// <value>ストーリーの開始時間.</value>
        public int StoryStartTime
        {
            // Zero means no lower bound, as GetListByPlayTime treats it.
            get { return this.cleaningStoryMstRecord.storyStartTime; }
        }

        /// <summary>
        /// ストーリーの終了時間.
        /// </summary>
        /// <value>ストーリーの終了時間.</value>
        public int StoryEndTime
        {
            // Zero means no upper bound, as GetListByPlayTime treats it.
            get { return this.cleaningStoryMstRecord.storyEndTime; }
        }

        /// <summary>
        /// ストーリーのテキスト.
        /// </summary>
        /// <value>ストーリーのテキスト.</value>
        public string StoryText
        {
            get { return this.cleaningStoryMstRecord.storyText; }
        }

        /// <summary>
        /// ストーリーの再生時間。.
        /// </summary>
        /// <value>ストーリーの再生時間.</value>
        public int StoryViewTime
        {
            get { return this.cleaningStoryMstRecord.storyViewTime; }
        }

        /// <summary>
        /// アセットバンドル名.
        /// </summary>
        /// <value>アセットバンドル名.</value>
        public string AssetBundleName
        {
            get { return this.cleaningStoryMstRecord.assetBundleName; }
        }

        /// <summary>
        /// サムネイルのリソース名.
        /// </summary>
        /// <value>サムネイルのリソース名.</value>
        public string ThumbResourceName
        {
            get { return this.cleaningStoryMstRecord.thumbResourceName; }
        }

        /// <summary>
        /// サムネの配置位置.
        /// </summary>
        /// <value>サムネの配置位置.</value>
        public int ThumbPosition
        {
            get { return this.cleaningStoryMstRecord.thumbPosition; }
        }

        /// <summary>
        /// ボイスリストのシートの名前.
        /// </summary>
        /// <value>ボイスリストのシートの名前.</value>
        public string VoiceQueueSheet
        {
            get { return this.cleaningStoryMstRecord.voiceQueueSheet; }
        }

        /// <summary>
        /// ボイスリストの名前.
        /// </summary>
        /// <value>ボイスリストの名前.</value>
        public string VoiceQueueName
        {
            get { return this.cleaningStoryMstRecord.voiceQueueName; }
        }
    }
}
