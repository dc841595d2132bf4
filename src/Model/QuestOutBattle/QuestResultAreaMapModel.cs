/*
 * QuestResultAreaMapModelFactory builds one of these models for each AreaMapList entry.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultAreaMapModel
    {
        public QuestResultAreaMapModel(AreaMapList areaMapRecord)
        {
            
        }
    }
}
