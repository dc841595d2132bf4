/*
 * Wraps one QuestMapMstRecord from master data and exposes it as a public field rather than
 * through properties.
 */
using Alice.Data.Mst;
using Boomlagoon.JSON;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestMapMstModel
    {
        public QuestMapMstRecord questMapMstRecord;

        public QuestMapMstModel(QuestMapMstRecord questMapMstRecord)
        {
            this.questMapMstRecord = questMapMstRecord;
        }
    }
}
