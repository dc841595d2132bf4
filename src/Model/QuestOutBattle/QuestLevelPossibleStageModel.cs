/*
 * Restriction that carries the rank-not-reached message, formatted from the given level once at
 * construction.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    public class QuestLevelPossibleStageModel : QuestBaseInPossibleStageModel
    {
        public QuestLevelPossibleStageModel(int level)
        {
            message = string.Format(QuestOutBattleDefine.joinNotTextNotReachedRank, level);
        }
    
        public override string Message { get { return message; } }
    }
}
