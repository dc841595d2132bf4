/*
 * Bundles three lookups for one boost effect: the boost data, the player's item record and the
 * item master. Any of them may be null, and the class derives from them whether the item is held
 * and what message to show when it is not.
 */
using Alice.Config;

namespace Alice.Model.Item
{
    public class BoostItemModel
    {
        /// <summary>
        /// Internal, so instances come from BoostItemModelFactory; the setters are private, so the
        /// three references stay fixed after construction.
        /// </summary>
        internal BoostItemModel(
            BoostItemDataModel boostItemDataModel,
            ItemDataModel itemDataModel,
            ItemMstModel itemMstModel
            )
        {
            BoostItemDataModel = boostItemDataModel;
            ItemDataModel      = itemDataModel;
            ItemMstModel       = itemMstModel;
        }

        public BoostItemDataModel BoostItemDataModel { get; private set; }

        public ItemDataModel ItemDataModel { get; private set; }

        public ItemMstModel ItemMstModel { get; private set; }

        /// <summary>
        /// 持ってるかどうか
        /// </summary>
        public bool HaveItem
        {
            get
            {
                // A missing record means not held, so this property is safe to read even when the
                // factory found nothing.
                if ( ItemDataModel == null )
                {
                    return false;
                }

                return ItemDataModel.Num > 0;
            }
        }

        public string HaveNoItemText
        {
            get
            {
                // The master is checked first because the other messages need its Name. The result
                // is empty only when the master, the record and a positive Num all exist; for
                // example, a record with Num 0 yields errorNotItemText formatted with the name.
                if ( ItemMstModel == null )
                {
                    return QuestOutBattleDefine.errorNotItemMstText;
                }

                if ( ItemDataModel == null )
                {
                    return string.Format( QuestOutBattleDefine.errorNotItemText, ItemMstModel.Name );
                }

                if ( ItemDataModel.Num <= 0 )
                {
                    return string.Format( QuestOutBattleDefine.errorNotItemText, ItemMstModel.Name );
                }

                return string.Empty;
            }
        }

    }
}
