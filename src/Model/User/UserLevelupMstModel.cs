using System;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    /// <summary>
    /// ユーザーレベル進化のモデル.
    /// </summary>
    public class UserLevelupMstModel
    {
        /// <summary>
        /// Wraps one row of the player level table; values are read straight from the record on
        /// each access.
        /// </summary>
        private Alice.Data.Mst.UserLevelupMstRecord userLevelupMstRecord;

        /// <summary>
        /// Internal constructor so outside code has to go through the factory, which turns a null
        /// record into a null model.
        /// </summary>
        internal UserLevelupMstModel(Alice.Data.Mst.UserLevelupMstRecord userLevelupMstRecord)
        {
            this.userLevelupMstRecord = userLevelupMstRecord;
        }

        /// <summary>
        /// レベル.
        /// </summary>
        /// <value>The level.</value>
        public int Level
        {
            get { return userLevelupMstRecord.level; }
        }

        /// <summary>
        /// レベルアップ必要経験値.
        /// </summary>
        /// <value>The exp.</value>
        public int LevelupExp
        {
            // Experience needed to reach the next level from this one.
            get { return userLevelupMstRecord.levelupExp; }
        }

        /// <summary>
        /// デッキ上限値.
        /// </summary>
        /// <value>The max deck cost.</value>
        public int MaxDeckCost
        {
            get { return userLevelupMstRecord.maxDeckCost; }
        }

        /// <summary>
        /// スタミナの上限値.
        /// </summary>
        /// <value>The max stamina.</value>
        public int MaxStamina
        {
            get { return userLevelupMstRecord.maxStamina; }
        }

        /// <summary>
        /// hp上限値.
        /// </summary>
        /// <value>The max hp.</value>
        public int MaxHp
        {
            get { return userLevelupMstRecord.maxHp; }
        }

        /// <summary>
        /// 生成時間.
        /// </summary>
        /// <value>The created time.</value>
        public DateTime CreatedTime
        {
            get { return userLevelupMstRecord.createdTime; }
        }
    }
}
