/*
 * Shows one guild ranking reward. It first gives type, id and count to the object part view and
 * builds a small image. It then picks the display name by object type: item and card names come
 * from their master repositories, and coin and money use fixed labels.
 */
using Alice.Config;
using Alice.Config.Guild;
using Alice.Model.GvgReward;
using Alice.Model.Item;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Aries.Common;

namespace Alice.View.GvgResult
{
    public class GvgRewardParts : MonoBehaviour
    {
        #region メソッド

        [SerializeField]
        private Text objectNameValueText;

        [SerializeField]
        private Text objectCountValueText;

        [SerializeField]
        private ObjectPartView objectPartView;

        /// <summary>
        /// UIの設定。
        /// </summary>
        /// <param name="gvgRewardModel">ギルドランキング報酬モデル。</param>
        public void SetUI(GvgRewardModel gvgRewardModel)
        {
            objectPartView.SetData(gvgRewardModel.ObjectType, gvgRewardModel.ObjectId, gvgRewardModel.Num);
            // The image is built only after SetData, because it depends on the type, id and count
            // just passed in.
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);

            // Any object type not listed here leaves the name text unchanged from its previous
            // value.
            switch (gvgRewardModel.ObjectType)
            {
                case (int)ObjectType.Item:
                case (int)ObjectType.RareItem:
                    // Item and rare item share the item master lookup by ObjectId.
                    ItemMstModel itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(gvgRewardModel.ObjectId);
                    objectNameValueText.text = itemMstModel.Name;
                    break;

                case (int)ObjectType.Card:
                case (int)ObjectType.RareCard:
                    // Card and rare card share the card master lookup.
                    CardMstModel cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(gvgRewardModel.ObjectId);
                    objectNameValueText.text = cardMstModel.Name;
                    break;

                case (int)ObjectType.FreeCoin:
                    objectNameValueText.text = "魔晶石";
                    break;

                case (int)ObjectType.Money:
                    objectNameValueText.text = "金幣";
                    break;
            }
        }
        #endregion
    }
}
