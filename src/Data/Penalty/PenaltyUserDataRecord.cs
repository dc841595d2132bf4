/*
 * Holds whether a penalty is active and the time it ends.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Penalty
{
    [Dump]
    public class PenaltyUserDataRecord : RecordBase
    {
        public bool isPenaltyTime { get; set; }

        public DateTime endPenaltyTime { get; set; }
    }
}
