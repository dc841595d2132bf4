/*
 * Record with two flags, isUnitQuest and isEventGuerrillaQuest; it holds data only.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestAttentionDataRecord : RecordBase
    {
        public bool isUnitQuest { get; set; }
        public bool isEventGuerrillaQuest { get; set; }
    }
}
