/*
 * Holds a quest story master record in a public field with no accessors, so callers read the
 * record itself.
 */
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestStoryMstModel
    {
        public AliceQuestStoryMstRecord aliceQuestStoryMstRecord;
        public AliceQuestStoryMstModel(AliceQuestStoryMstRecord record)
        {
            this.aliceQuestStoryMstRecord = record;
        }
    }
}
