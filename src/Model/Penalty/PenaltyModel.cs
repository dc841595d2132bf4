/*
 * Wraps a user penalty record and decides from its flag and end time whether a penalty is in
 * force.
 */
using System;
using Alice.Data.Penalty;
using RenvaNix.Util;

namespace Alice.Model.Penalty
{
    public class PenaltyModel
    {
        public PenaltyUserDataRecord penaltyUserDataRecord;

        internal PenaltyModel (PenaltyUserDataRecord penaltyUserDataRecord)
        {
            this.penaltyUserDataRecord = penaltyUserDataRecord;
        }

        /// <summary>
        /// ペナルティ中かどうかのフラグ
        /// </summary>
        public bool IsPenaltyTime {
            // Both conditions must hold, so a set flag with an end time that DateUtil.IsFutureDate
            // does not report as future gives false.
            get { return penaltyUserDataRecord.isPenaltyTime && DateUtil.IsFutureDate (penaltyUserDataRecord.endPenaltyTime); }
        }

        /// <summary>
        /// ペナルティ終了時間
        /// </summary>
        public DateTime EndPenaltyTime {
            get { return penaltyUserDataRecord.endPenaltyTime; }
        }
    }
}
