/*
 * Creates a GvgEventBattleListModel from one record. GvgEventBattleListModelRepository.GetByRecord
 * calls it once for each record in a list.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventBattleListModelFactory : AriesSingleton<GvgEventBattleListModelFactory>
    {
        public GvgEventBattleListModel Create(GvgEventBattleListRecord gvgEventBattleListRecord)
        {
            return new GvgEventBattleListModel(gvgEventBattleListRecord);
        }
    }
}
