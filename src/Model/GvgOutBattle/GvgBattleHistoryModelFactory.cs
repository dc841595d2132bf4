/*
 * Wraps one battle history record in a GvgBattleHistoryModel, whose properties read that record's
 * fields.
 */
using Alice.Data.GvgOutBattle;
using Aries.Common;

namespace Alice.Model.GvgOutBattle
{
    public class GvgBattleHistoryModelFactory : AriesSingleton<GvgBattleHistoryModelFactory>
    {
        public GvgBattleHistoryModel Create(GvgBattleHistoryRecord record)
        {
            return new GvgBattleHistoryModel(record);
        }
    }
}
