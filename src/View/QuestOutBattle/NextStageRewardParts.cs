/*
 * Shows the reward for the next stamp. A generic text appears when there is no reward model;
 * otherwise a card or item icon is chosen by ObjectType. Card kinds go to the card part by object
 * id and item kinds go to the item part by id. Currency kinds reuse the item part, initialised by
 * type and given a crystal or gold image.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

using Alice.Config;
using Alice.Model.QuestOutBattle;
using Alice.AssetBundle.Common;

namespace Alice.View.QuestOutBattle
{
    public class NextStageRewardParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject rewardCard;
        [SerializeField]
        private GameObject rewardItem;
        [SerializeField]
        private GameObject rewardText;

        // 初期化
        public void Initialize(StampNextRewardModel stampNextRewardModel)
        {
            // マスデータが存在しない場合、なにか報酬あり
            if (stampNextRewardModel == null)
            {
                // With no model only the fallback text is shown; the card and item objects keep
                // whatever active state they already had.
                rewardText.SetActive(true);
                return;
            }
            else
            {
                rewardText.SetActive(false);
            }

            // ObjectType values not listed below activate nothing, so only the hidden fallback
            // text results.
            switch (stampNextRewardModel.ObjectType)
            {
                case ObjectType.Card:
                case ObjectType.RareCard:
                    var questStageRewardCardParts = rewardCard.GetComponent<QuestStageRewardCardParts>();
                    questStageRewardCardParts.Initialize(stampNextRewardModel.ObjectId);
                    rewardCard.SetActive(true);
                    break;
                case ObjectType.Item:
                case ObjectType.RareItem:
                    var questStageRewardItemParts = rewardItem.GetComponent<QuestStageRewardItemParts>();
                    questStageRewardItemParts.Initialize(stampNextRewardModel.ObjectId);
                    rewardItem.SetActive(true);
                    break;
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    // CurrentCoin and FreeCoin share the crystal image. The part is initialised
                    // with the type rather than an id, because these rewards carry no object id
                    // worth showing.
                    var questStageRewardCrystalItemParts = rewardItem.GetComponent<QuestStageRewardItemParts>();
                    questStageRewardCrystalItemParts.Initialize(stampNextRewardModel.ObjectType);
                    questStageRewardCrystalItemParts.SetImage(SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCrystalImage());
                    rewardItem.SetActive(true);
                    break;
                case ObjectType.Money:
                    // Money uses the same item part with the gold image, also initialised by type.
                    var questStageRewardGoldItemParts = rewardItem.GetComponent<QuestStageRewardItemParts>();
                    questStageRewardGoldItemParts.Initialize(stampNextRewardModel.ObjectType);
                    questStageRewardGoldItemParts.SetImage(SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetGoldImage());
                    rewardItem.SetActive(true);
                    break;
            }
        }
    }
}
