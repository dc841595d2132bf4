/*
 * Shared base for login bonus popups. BaseShow unpacks either the single-bonus or the multi-bonus
 * data object into protected fields and keeps a callback, and Show then hands that callback to
 * PopupView together with the caller's. The Today* helpers read one of three reward slots from a
 * reward master row. The text helpers turn a slot into display text, looking up item names in the
 * stored item list and card names in the card repository. Subclasses call BaseShow before Show,
 * because Show reads the callback that BaseShow stores.
 */
using Aries.Common;
using Alice.Manager.Common;
using Alice.Model.Item;
using Alice.Model.Card;
using Alice.Model.MyPage;
using Alice.Model.User;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Config;
using Alice.View.Common;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.View.MyPage
{
	public class BaseLoginBonusPopup : PopupView
	{
        /// <summary>
        /// Number of reward slots per reward row; callers loop over indexes 0 to 2, matching the
        /// three ObjectType/ObjectId/Num column groups.
        /// </summary>
        protected const int RewardNum = 3;
        protected const string Currency = "金幣";

        /// <summary>
        /// Animator state and trigger names that subclasses use to mark stamps as current or
        /// already collected.
        /// </summary>
        public const string NowState = "Now";
        public const string ShakeTrigger = "ShakeTrigger";
        public const string NowTrigger = "NowTrigger";
        public const string AlreadyTrigger = "AlreadyTrigger";

        /// <summary>
        /// Single-bonus fields, filled only from LoginBonusPopupIndependentData.
        /// </summary>
        protected LoginBonusDataModel currentLoginBonusData;
        protected LoginBonusMstModel currentLoginBonusMst;
        protected IEnumerable<LoginBonusRewardMstModel> currentLoginBonusRewardMstItr;

        /// <summary>
        /// Multi-bonus fields, filled only from LoginBonusPopupJoinedData; the three sequences line
        /// up by index.
        /// </summary>
        protected IEnumerable<LoginBonusDataModel> currentLoginBonusDataItr;
        protected IEnumerable<LoginBonusMstModel> currentLoginBonusMstItr;
        protected IEnumerable<IEnumerable<LoginBonusRewardMstModel>> currentLoginBonusRewardMstSquareItr;
        protected List<ItemMstModel> itemMstList;
        protected UserModel userModel;
        protected Sprite assetSprite;

        /// <summary>
        /// Returns null here; popups that have stamp parts override it.
        /// </summary>
        public virtual Animator[] StampAnimators
        {
            get { return null; }
        }

        /// <summary>
        /// Set by BaseShow and appended to the caller's action in Show.
        /// </summary>
        private Action afterAct;

        public override void Show<T>(Transform container, T data, Action action)
        {
            // Delegate addition chains the two callbacks so the caller's action runs first, then
            // afterAct; if either is null, the other is passed alone.
            base.Show(container, data, action + afterAct);
        }

        protected void BaseShow<T>(Transform container, T data, Action action)
        {
            // Data of any other type leaves all model fields unchanged and only replaces afterAct.
            if (data is LoginBonusPopupIndependentData)
            {
                var loginBonusPopupIndependentData = data as LoginBonusPopupIndependentData;
                currentLoginBonusData = loginBonusPopupIndependentData.currentLoginBonusData;
                currentLoginBonusMst = loginBonusPopupIndependentData.currentLoginBonusMst;
                currentLoginBonusRewardMstItr = loginBonusPopupIndependentData.currentLoginBonusRewardMstItr;

                itemMstList = loginBonusPopupIndependentData.itemMstList;
                userModel = loginBonusPopupIndependentData.userModel;
                assetSprite = loginBonusPopupIndependentData.assetSprite;
            }
            else if (data is LoginBonusPopupJoinedData)
            {
                var loginBonusPopupJoinedData = data as LoginBonusPopupJoinedData;
                currentLoginBonusDataItr = loginBonusPopupJoinedData.currentLoginBonusDataItr;
                currentLoginBonusMstItr = loginBonusPopupJoinedData.currentLoginBonusMstItr;
                currentLoginBonusRewardMstSquareItr = loginBonusPopupJoinedData.currentLoginBonusRewardMstSquareItr;

                itemMstList = loginBonusPopupJoinedData.itemMstList;
                userModel = loginBonusPopupJoinedData.userModel;
                assetSprite = loginBonusPopupJoinedData.assetSprite;
            }

            afterAct = action;
        }

        /// <summary>
        /// Slots 0 and 1 map to the first two columns; any other index, such as 2 or 5, reads the
        /// third.
        /// </summary>
        protected int TodayRewardType(LoginBonusRewardMstModel todayRewardMst, int rewardIndex)
        {
            if (rewardIndex == 0)
            {
                return todayRewardMst.ObjectType1;
            }
            if (rewardIndex == 1)
            {
                return todayRewardMst.ObjectType2;
            }

            return todayRewardMst.ObjectType3;
        }

        protected int TodayRewardValue(LoginBonusRewardMstModel todayRewardMst, int rewardIndex)
        {
            if (rewardIndex == 0)
            {
                return todayRewardMst.ObjectId1;
            }
            if (rewardIndex == 1)
            {
                return todayRewardMst.ObjectId2;
            }

            return todayRewardMst.ObjectId3;
        }

        protected int TodayRewardNum(LoginBonusRewardMstModel todayRewardMst, int rewardIndex)
        {
            if (rewardIndex == 0)
            {
                return todayRewardMst.Num1;
            }
            if (rewardIndex == 1)
            {
                return todayRewardMst.Num2;
            }
            
            return todayRewardMst.Num3;
        }

        /// <summary>
        /// Items and cards show their name and count, money shows the count followed by the
        /// Currency suffix, and both coin types share one label. Any other type gives null, which
        /// callers that append "\n" turn into a blank line. Counts use "N0", so 1500 becomes
        /// "1,500" under a culture with comma grouping.
        /// </summary>
        protected string TodayRewardText(LoginBonusRewardMstModel todayRewardMst, int type, int rewardIndex)
        {
            switch ((ObjectType)type)
            {
                case ObjectType.Item:
                case ObjectType.RareItem:
                    // FirstOrDefault yields null when no item master has this id.
                    var itemMstModel = itemMstList.Where(x => x.itemMstRecord.itemMstId == TodayRewardValue(todayRewardMst, rewardIndex)).FirstOrDefault();
                    return itemMstModel.itemMstRecord.name + "×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                case ObjectType.Card:
                case ObjectType.RareCard:
                    var cardModel = CardModelRepository.Instance.GetCardModel(TodayRewardValue(todayRewardMst, rewardIndex));
                        return cardModel.Name + "×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                case ObjectType.Money:
                    return TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0") + Currency;
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    return "魔晶石×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike TodayRewardText, slot 0 shows only "×" and the count, and slots 1 and 2 join the
        /// name and count with no separator.
        /// </summary>
        protected string StampRewardText(LoginBonusRewardMstModel todayRewardMst, int type, int rewardIndex)
        {
            switch ((ObjectType)type)
            {
                case ObjectType.Item:
                case ObjectType.RareItem:
                    var itemMstModel = itemMstList.Where(x => x.itemMstRecord.itemMstId == TodayRewardValue(todayRewardMst, rewardIndex)).FirstOrDefault();
                    if (rewardIndex == 0)
                    {
                        return "×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                    }
                    return itemMstModel.itemMstRecord.name + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                case ObjectType.Card:
                case ObjectType.RareCard:
                    var cardModel = CardModelRepository.Instance.GetCardModel(TodayRewardValue(todayRewardMst, rewardIndex));
                    if (rewardIndex == 0)
                    {
                        return "×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                    }
                    return cardModel.Name + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                case ObjectType.Money:
                    return TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0") + Currency;
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    return "魔晶石×" + TodayRewardNum(todayRewardMst, rewardIndex).ToString("N0");
                default:
                    return null;
            }
        }
	}
}
