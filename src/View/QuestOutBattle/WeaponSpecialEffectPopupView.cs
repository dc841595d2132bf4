/*
 * Popup that lists a quest's weapon bonus rewards, each marked by how the player holds the bonus
 * card. Show runs SetScrollView as a coroutine and shows the popup only in its completion
 * callback, so the entries exist before the popup appears. SetScrollView loads the deck's detail
 * entries and the player's cards in parallel and waits for both. It then derives the deck's
 * weapons and all owned weapons and adds one item view per reward. GetWeaponSpecialEffectState
 * ranks each card as equipped, then owned, then not owned.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Alice.View.Common;
using Alice.Model.Deck;
using Alice.Model.QuestOutBattle;
using Alice.Model.Card;
using UnityEngine;
using Aries.Common;
using Aries.Coroutines;
using RenvaNix.Util;

namespace Alice.View.QuestOutBattle
{
    public class WeaponSpecialEffectPopupView : PopupView
    {
        /// <summary>
        /// cardMstList is searched by CardUniqueId for each reward, and deckModel selects which
        /// deck's details are loaded.
        /// </summary>
        public class InitData
        {
            public List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel;
            public IEnumerable<CardMstModel> cardMstList;
            public DeckModel deckModel;

            public InitData(List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel, IEnumerable<CardMstModel> cardMstList, DeckModel deckModel)
            {
                this.questUnitCardBonusRewardModel = questUnitCardBonusRewardModel;
                this.cardMstList = cardMstList;
                this.deckModel = deckModel;
            }
        }

        public enum WeaponSpecialEffectState
        {
            None, //初期ステート
            Equipped, //牌組に装備してある
            InInventoryButNotEquipped, //牌組では未装備だが所持はしている
            NotInInventory, //所持していない
        }

        [SerializeField]
        private WeaponSpecialEffectItemView weaponSpecialEffectItemViewPrefab = default;
        [SerializeField]
        private RectTransform scrollViewParent = default;

        public override void Show<T>(Transform container, T data, Action action)
        {
            // Null data returns without building entries or showing the popup.
            if (data == null)
            {
                return;
            }

            var initData = data as InitData;

            AriesCoroutine.Process(SetScrollView(initData), () =>
            {
                base.Show(container, data, action);
            }
            );
        }

        private IEnumerator SetScrollView(InitData initData)
        {
            bool deckModelListOnce = false;
            List<DeckDetailModel> deckDetailModelList = null;

            // Both requests start before the wait, so they run side by side; each callback stores
            // its result and sets its flag.
            AriesCoroutine.Process(AriesSingleton<DeckDetailModelRepository>.Instance.GetDeckDetailModelList(initData.deckModel.DeckDataId, res =>
            {
                deckModelListOnce = true;
                deckDetailModelList = res;
            }));

            bool cardModelListOnce = false;
            List<CardModel> cardModelList = null;

            AriesCoroutine.Process(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(res =>
            {
                cardModelListOnce = true;
                cardModelList = res;
            }));

            // Resumes only after both callbacks have fired, in whatever order they arrive.
            yield return new WaitUntil(() =>
            {
                return deckModelListOnce && cardModelListOnce;
            });


            // Maps each deck slot to the owned card with the same CardDataId; a slot with no match
            // becomes null in this list.
            var tmpDeckCardModelList = deckDetailModelList.Select(model => cardModelList.FirstOrDefault(card => card.CardDataId == model.CardDataId)).ToList();

            // Weapons in the deck decide Equipped, and all owned weapons decide
            // InInventoryButNotEquipped.
            var mainWeaponCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(tmpDeckCardModelList, CardType.Weapon);
            var allWeaponCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(cardModelList, CardType.Weapon);

            foreach (var questUnitCardBonusRewardModel in initData.questUnitCardBonusRewardModel)
            {
                // FirstOrDefault gives null when no master entry shares the reward's CardUniqueId.
                var cardMstModel = initData.cardMstList.FirstOrDefault(x => x.CardUniqueId == questUnitCardBonusRewardModel.CardUniqueId);
                var state = GetWeaponSpecialEffectState(mainWeaponCardModelList, allWeaponCardModelList, questUnitCardBonusRewardModel.CardUniqueId);
                AddWeaponSpecialEffectItemView(questUnitCardBonusRewardModel, cardMstModel, state);
            }
        }

        private WeaponSpecialEffectState GetWeaponSpecialEffectState(List<CardModel> mainWeaponCardModelList, List<CardModel> allWeaponCardModelList, int cardUniqueId)
        {
            // A card found in both lists counts as Equipped because the deck check runs first, and
            // None is never returned here. For example, a weapon that is owned but not in the deck
            // gives InInventoryButNotEquipped.
            if (!CollectionUtil.IsNullOrEmpty(mainWeaponCardModelList) &&
                mainWeaponCardModelList.Exists(x => x.CardUniqueId == cardUniqueId))
            {
                return WeaponSpecialEffectState.Equipped;
            }

            if (!CollectionUtil.IsNullOrEmpty(allWeaponCardModelList) &&
                allWeaponCardModelList.Exists(x => x.CardUniqueId == cardUniqueId))
            {
                return WeaponSpecialEffectState.InInventoryButNotEquipped;
            }

            return WeaponSpecialEffectState.NotInInventory;
        }

        private void AddWeaponSpecialEffectItemView(QuestUnitCardBonusRewardModel questUnitCardBonusRewardModel, CardMstModel cardMstModel, WeaponSpecialEffectState state)
        {
            var itemView = Instantiate(weaponSpecialEffectItemViewPrefab);
            // Entries are appended under scrollViewParent in reward order, and earlier entries are
            // not removed.
            itemView.transform.SetParent(scrollViewParent, false);
            itemView.gameObject.SetActive(false);
            itemView.SetUI(questUnitCardBonusRewardModel, cardMstModel, state);
            // SetUI runs while the instance is inactive, and the entry becomes active only after
            // it is filled.
            itemView.gameObject.SetActive(true);
        }
    }
}
