/*
 * Read-only model over a set effect series group name record that exposes its ID, the card unique
 * ID it is tied to, a display name and a creation time, each read straight from the record.
 */
using System;

namespace Alice.Model.Mst
{
    /// <summary>
    /// マスターデータモデル - セットシリーズ名
    /// </summary>
    public class SetEffectSeriesGroupNameMstModel
    {
        private Alice.Data.Mst.SetEffectSeriesGroupNameMstRecord setEffectSeriesGroupNameMstRecord;

        public SetEffectSeriesGroupNameMstModel(Alice.Data.Mst.SetEffectSeriesGroupNameMstRecord setEffectSeriesGroupNameMstRecord)
        {
            this.setEffectSeriesGroupNameMstRecord = setEffectSeriesGroupNameMstRecord;
        }

        public int SetEffectSeriesGroupNameMstId
        {
            get { return this.setEffectSeriesGroupNameMstRecord.setEffectSeriesGroupNameMstId; }
        }

        /// <summary>
        /// Ties the name to a card unique ID, the same key that
        /// CardMstModelRepository.GetItrByUniqueID and CardStoryMstModelRepository filter by.
        /// </summary>
        public int CardUniqueId
        {
            get { return this.setEffectSeriesGroupNameMstRecord.cardUniqueId; }
        }

        public string Name
        {
            get { return this.setEffectSeriesGroupNameMstRecord.name; }
        }

        public DateTime CreatedTime
        {
            get { return this.setEffectSeriesGroupNameMstRecord.createdTime; }
        }
    }
}
