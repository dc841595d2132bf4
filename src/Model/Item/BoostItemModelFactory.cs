/*
 * Builds a BoostItemModel for one effect type: it looks up the boost data and the item master by
 * the enum's int value, then the player's item record by the master's id.
 */
namespace Alice.Model.Item
{
    using Aries.Common;


    public class BoostItemModelFactory : AriesSingleton<BoostItemModelFactory>
    {
        public BoostItemModel Create( ItemEffectType effectType )
        {
            BoostItemDataModel boostItemDataModel = BoostItemDataModelRepository.Instance.GetByEffectType( (int)effectType );
            ItemMstModel       itemMstModel       = ItemMstModelRepository.Instance.GetByEffectType( (int)effectType );
            ItemDataModel      itemDataModel      = null;
            // The item record is keyed by master id, so without a master it stays null; the model
            // is still built and reports HaveItem as false.
            if ( itemMstModel != null )
            {
                itemDataModel = ItemDataModelRepository.Instance.GetByItemMstId( itemMstModel.ItemMstId );
            }

            return new BoostItemModel(
                boostItemDataModel,
                itemDataModel,
                itemMstModel
                );
        }
    }
}
