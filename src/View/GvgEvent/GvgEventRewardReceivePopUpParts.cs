/*
 * Fills a reward-receipt popup from one GvgEventRewardInfoData. Show unwraps the InitData wrapper,
 * and SetUI writes the win point, ranking and main battle result values. SetUI then builds the
 * text for each of the three reward lists through GetRewardListText, which looks up item, card and
 * character names in their master repositories. A list that is null or empty hides its whole part
 * instead of getting text. SetUI runs before DoShow, so the popup is filled before it appears.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.GvgEvent;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.Character;
using Alice.View.Common;

namespace Alice.View.GvgEvent
{
    public class GvgEventRewardReceivePopUpParts : PopupView
    {
        /// <summary>
        /// Wrapper passed as the generic data argument of Show; it carries the one reward info
        /// record that the popup displays.
        /// </summary>
        public class InitData
        {
            public GvgEventRewardInfoData gvgEventRewardInfoData;

            public InitData(GvgEventRewardInfoData gvgEventRewardInfoData)
            {
                this.gvgEventRewardInfoData = gvgEventRewardInfoData;
            }
        }
         
        [SerializeField]
        GameObject winPointRewardParts;

        [SerializeField]
        GameObject rankingRewardParts;

        [SerializeField]
        GameObject mainBattleResultRewardParts;

        [SerializeField]
        Text winPointRewardListText;

        [SerializeField]
        Text rankingRewardListText;

        [SerializeField]
        Text mainBattleResultRewardListText;

        [SerializeField]
        Text winPointValueText;

        [SerializeField]
        Text rankingValueText;

        [SerializeField]
        Text mainBattleResultValueText;

        InitData initData;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // A null argument returns before anything is set or shown, so the popup stays hidden.
            if (data == null)
            {
                return;
            }

            initData = data as InitData;
            SetUI(initData.gvgEventRewardInfoData);
            this.DoShow(container, action);
        }

        /// <summary>
        /// UIを更新する
        /// </summary>
        /// <param name="gvgEventRewardInfoData">報酬情報</param>
        void SetUI(GvgEventRewardInfoData gvgEventRewardInfoData)
        {
            // 獲得戦功
            winPointValueText.text = gvgEventRewardInfoData.winPoint.ToString("#,0");

            // ランキング
            rankingValueText.text = gvgEventRewardInfoData.ranking.ToString("#,0") + "名";

            // 本戦演習結果
            switch ((eMainBattleResult)gvgEventRewardInfoData.mainBattleResult) {
                // Values other than these three leave the result text as it was, because the
                // switch has no default.
                case eMainBattleResult.Win:
                    mainBattleResultValueText.text = "勝利";
                    break;
                case eMainBattleResult.Lose:
                    mainBattleResultValueText.text = "敗北";
                    break;
                case eMainBattleResult.Draw:
                    mainBattleResultValueText.text = "平手";
                    break;
            }

            // The three lists below are handled the same way: each is checked for null and length
            // before its text is built. This method only ever deactivates a part and never
            // activates one.
            GvgEventRewardData[] winPointRewardList = gvgEventRewardInfoData.winPointRewardList;
            GvgEventRewardData[] ranngingRewardList = gvgEventRewardInfoData.rankingRewardList;
            GvgEventRewardData[] mainBattleRewardList = gvgEventRewardInfoData.mainBattleRewardList;

            // 戦果報酬
            if (winPointRewardList != null && winPointRewardList.Length > 0)
            {
                winPointRewardListText.text = GetRewardListText(winPointRewardList);
            }
            else
            {
                winPointRewardParts.SetActive(false);
            }

            // ランキング報酬
            if (ranngingRewardList != null && ranngingRewardList.Length > 0)
            {
                rankingRewardListText.text = GetRewardListText(ranngingRewardList);
            }
            else
            {
                rankingRewardParts.SetActive(false);
            }

            // 本戦演習結果報酬
            if (mainBattleRewardList != null && mainBattleRewardList.Length > 0)
            {
                mainBattleResultRewardListText.text = GetRewardListText(mainBattleRewardList);
            }
            else
            {
                mainBattleResultRewardParts.SetActive(false);
            }
        }

        /// <summary>
       /// 報酬内容を返す
       /// </summary>
        /// <param name="rewardList">報酬リスト</param>
        /// <returns>報酬内容</returns>
        string GetRewardListText(GvgEventRewardData[] rewardList)
        {
            // Builds one line per reward: a name, the separator and the count, each line ending in
            // a newline. For example, a money reward of 12000 followed by a card reward of 1 gives
            // two lines, the first ending in 12,000 and the second in 1.
            string rewardListText = string.Empty;

            foreach (GvgEventRewardData reward in rewardList)
            {
                // The object type picks the name source. Items, cards and characters are looked up
                // by objectId in their master repositories, both coin types share one fixed label,
                // and money has another. A type not listed adds no name, so its line begins with
                // the separator.
                switch ((Config.ObjectType)reward.objectType)
                {
                    case Config.ObjectType.Item:
                    case Config.ObjectType.RareItem:
                        ItemMstModel itemData = Aries.Common.AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(reward.objectId);
                        rewardListText += itemData.Name;
                        break;
                    case Config.ObjectType.Card:
                    case Config.ObjectType.RareCard:
                        CardMstModel cardData = Aries.Common.AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(reward.objectId);
                        rewardListText += cardData.Name;
                        break;
                    case Config.ObjectType.CurrentCoin:
                    case Config.ObjectType.FreeCoin:
                        rewardListText += "魔晶石";
                        break;
                    case Config.ObjectType.Character:
                        CharacterMstModel characterData = Aries.Common.AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(reward.objectId);
                        rewardListText += characterData.Name;
                        break;
                    case Config.ObjectType.Money:
                        rewardListText += "金幣";
                        break;
                }

                // The count is formatted with "#,0", so 1500 becomes 1,500 and 0 stays 0.
                rewardListText += " × " + reward.num.ToString("#,0") + "\n";
            }

            // TrimEnd removes the newline after the last line, and any other trailing whitespace,
            // so the text has no empty final row.
            return rewardListText.TrimEnd();
        }
    }
}
