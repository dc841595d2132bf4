using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    /// <summary>
    /// Ties a stage id and a quest data id to four terms values.
    /// </summary>
    public class InPossibleUnitQuestStageRecord : RecordBase
    {
        public int questStageMstId { get; set; }

        public int questDataId { get; set; }

        public int termsType1 { get; set; }

        public int termsType2 { get; set; }

        public int termsType3 { get; set; }

        /// <summary>
        /// Unlike the other three terms values, which are ints, termsType4 is a long.
        /// </summary>
        public long termsType4 { get; set; }
    }
}
