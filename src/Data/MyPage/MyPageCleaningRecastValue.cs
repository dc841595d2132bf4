/*
 * Stores one start time. The parameterless constructor leaves it at DateTime.MinValue, the default
 * for DateTime.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.MyPage
{
    [Serializable]
    public class MyPageCleaningRecastValue : StoredValueBase
    {
        public DateTime startTime;

        public MyPageCleaningRecastValue()
        {
        }

        public MyPageCleaningRecastValue(DateTime startTime)
        {
            this.startTime = startTime;
        }
    }
}
