using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
    /// <summary>
    /// クエストバトル中に使うマスタの参照: the boss story clips of a wave.
    /// </summary>
    public class QuestBattleMstRepository : AriesSingleton<QuestBattleMstRepository>
    {
        /// <summary>
        /// 指定ウェーブのボスストーリーを取得
        /// </summary>
        public IEnumerable<QuestBattleBossStoryModel> FindBossStories(int questWaveMstId)
        {
            return AriesSingleton<Rdb>.Instance.GetDataSync<QuestBossStoryMstRecord>()
                .Where(record => record.questWaveMstId == questWaveMstId)
                .Select(record => new QuestBattleBossStoryModel(record))
                .ToList();
        }
    }

    /// <summary>
    /// One boss story clip of a wave. The boss story master has no background colour or stop
    /// column, so every clip plays on black and none ends the sequence early.
    /// </summary>
    public class QuestBattleBossStoryModel
    {
        private readonly QuestBossStoryMstRecord record;

        public QuestBattleBossStoryModel(QuestBossStoryMstRecord record)
        {
            this.record = record;
        }

        /// <summary>
        /// ストーリー番号
        /// </summary>
        public int StoryNo
        {
            get { return record.storyNo; }
        }

        /// <summary>
        /// サムネイルリソース名
        /// </summary>
        public string ThumbResourceName
        {
            get { return record.thumbResourceName; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BgColor
        {
            get { return Color.black; }
        }

        /// <summary>
        /// このクリップで再生を止めるか
        /// </summary>
        public bool IsStop
        {
            get { return false; }
        }
    }
}
