/*
 * Possible-stage model whose message is the unmet total power text, formatted once at construction
 * with the given power.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
    public class QuestTotalPowerPossibleStageModel : QuestBaseInPossibleStageModel
    {
        public QuestTotalPowerPossibleStageModel(int totalPower)
        {
            message = string.Format(QuestOutBattleDefine.joinNotTextNotReachedTotalPower, totalPower);
        }

        public override string Message
        {
            get { return message; }
        }
    }
}
