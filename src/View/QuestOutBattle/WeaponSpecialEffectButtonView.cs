/*
 * Shows the on or off weapon special effect button for a deck. SetUI hides both buttons when there
 * are no card bonus rewards. Otherwise it hands both buttons the deck model and shows exactly one
 * of them, chosen by the deck's SpecialWeaponEffect flag.
 */
using System.Collections.Generic;
using Alice.Model.Deck;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.QuestOutBattle
{
    public class WeaponSpecialEffectButtonView : MonoBehaviour
    {
        [SerializeField] private QuestWeaponSpecialEffectButton weaponSpecialEffectOnButton;
        
        [SerializeField] private QuestWeaponSpecialEffectButton weaponSpecialEffectOffButton;

        public void SetUI(DeckModel deckModel, List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModelList)
        {
            // With a null or empty bonus list the deck model is not passed on, so the buttons keep
            // whatever model they held before.
            if (questUnitCardBonusRewardModelList.IsNullOrEmpty())
            {
                weaponSpecialEffectOnButton.gameObject.SetActive(false);
                weaponSpecialEffectOffButton.gameObject.SetActive(false);
                return;
            }
            
            SetDeckModel(deckModel);
            weaponSpecialEffectOnButton.gameObject.SetActive(deckModel.SpecialWeaponEffect);
            weaponSpecialEffectOffButton.gameObject.SetActive(!deckModel.SpecialWeaponEffect);
        }

        private void SetDeckModel(DeckModel deckModel)
        {
            weaponSpecialEffectOnButton.SetDeckModel(deckModel);
            weaponSpecialEffectOffButton.SetDeckModel(deckModel);
        }
    }
}
