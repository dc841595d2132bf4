/*
 * Holds one reward as an object type, an object id and a count.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Tutorial
{
    public class TutorialQuestRewardRecord : RecordBase
    {
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
    }
}
