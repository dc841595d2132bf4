using Alice.Data.GvgOutBattle;
using System;

namespace Alice.Model.GvgOutBattle
{
    /// <summary>
    /// GVGバトルの履歴を表す
    /// </summary>
    public class GvgBattleHistoryModel
    {
        /// <summary>
        /// モデルリポジトリ用
        /// </summary>
        /// <param name="history"></param>
        public GvgBattleHistoryModel(GvgBattleHistoryRecord history)
        {
            // Holds the record by reference; every property reads through to it, so later changes
            // to the record show in the model.
            this.history = history;
        }

        private GvgBattleHistoryRecord history;

        /// <summary>
        /// ギルドバトルデータ
        /// </summary>
        public int GvgDataId { get { return history.gvgDataId; } }
        
        /// <summary>
        /// ギルドデータ
        /// </summary>
        public int GuildDataId { get { return history.guildDataId; } }

        /// <summary>
        /// GVG履歴データ
        /// </summary>
        public int GvgHistoryId { get { return history.gvgHistoryId; } }

        /// <summary>
        /// 敵味方判定
        /// </summary>
        public bool IsOwnGuild { get { return history.isOwnGuild; } }

        /// <summary>
        /// userId
        /// </summary>
        public int UserId { get { return history.userId; } }

        /// <summary>
        /// userName
        /// </summary>
        public string UserName { get { return history.userName; } }

        /// <summary>
        /// テキスト
        /// </summary>
        public string ReadableText { get { return history.readableText; } }

        /// <summary>
        /// 発生時刻
        /// </summary>
        public DateTime ActTime { get { return history.actTime; } }
    }
}
