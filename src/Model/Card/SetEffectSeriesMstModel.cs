/*
 * Read-only model over a set effect series master record, where each property returns one record
 * field unchanged. The record links a skill master ID, a kind and a rate with four part names
 * (head, breast, foot, arm) and a creation time, and the constructor stores it as passed in,
 * without validation.
 */
using System;

namespace Alice.Model.Card
{
    /// <summary>
    /// セットシリーズモデル
    /// </summary>
    public class SetEffectSeriesMstModel
    {
        /// <summary>
        /// This is the only state, and every getter reads through it, so nothing is cached.
        /// </summary>
        private Alice.Data.Mst.SetEffectSeriesMstRecord setEffectSeriesMstRecord;

        public SetEffectSeriesMstModel(Alice.Data.Mst.SetEffectSeriesMstRecord setEffectSeriesMstRecord)
        {
            this.setEffectSeriesMstRecord = setEffectSeriesMstRecord;
        }

        /// <summary>
        /// セットシリーズマスターID
        /// </summary>
        public int SetEffectSeriesMstId
        {
            get { return this.setEffectSeriesMstRecord.setEffectSeriesMstId; }
        }

        /// <summary>
        /// スキルマスターID
        /// </summary>
        public int SkillMstId
        {
            get { return this.setEffectSeriesMstRecord.skillMstId; }
        }

        /// <summary>
        /// 種類
        /// </summary>
        public int Kind
        {
            // Kind is returned as the raw int, with no enum mapping applied here.
            get { return this.setEffectSeriesMstRecord.kind; }
        }

        /// <summary>
        /// レート
        /// </summary>
        public int Rate
        {
            // Rate is the stored int as is, with no scaling or percentage conversion done here.
            get { return this.setEffectSeriesMstRecord.rate; }
        }

        /// <summary>
        /// 頭名
        /// </summary>
        public string HeadName
        {
            get { return this.setEffectSeriesMstRecord.headName; }
        }

        /// <summary>
        /// 胴名
        /// </summary>
        public string BreastName
        {
            get { return this.setEffectSeriesMstRecord.breastName; }
        }

        /// <summary>
        /// 足名
        /// </summary>
        public string FootName
        {
            get { return this.setEffectSeriesMstRecord.footName; }
        }

        /// <summary>
        /// 腕名
        /// </summary>
        public string ArmName
        {
            get { return this.setEffectSeriesMstRecord.armName; }
        }

        /// <summary>
        /// 生成日時
        /// </summary>
        public DateTime CreatedTime
        {
            get { return this.setEffectSeriesMstRecord.createdTime; }
        }
    }
}
