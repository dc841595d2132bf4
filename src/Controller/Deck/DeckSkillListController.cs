/*
 * Shows one skill entry per card in a deck, for the skill category the user picks. Initialize
 * starts a coroutine that fetches the deck's detail list by deck id and, once it arrives, builds
 * the Front category entries. Later category selections destroy the current entries and rebuild
 * them from the same cached list. Each entry resolves card data, then card master, then the chosen
 * skill master, before the prefab is instantiated under the content object.
 */
using Alice.EventHandler.Deck;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.Skill;
using Alice.View.Common.Popup;
using Alice.View.Deck;
using Aries.Common;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Alice.Controller.Common;
using System.Linq;

namespace Alice.Controller.Deck {
    public class DeckSkillListController : BaseController,
        ITransitionInitialize,
        ISkillCategorySelectEventHandler
    {

        [SerializeField]
        private GameObject skillPartsPrefab;

        [SerializeField]
        private GameObject skillListContent;

        private List<GameObject> skillPartsList = new List<GameObject>();
        private List<DeckDetailModel> deckDetailModelList;

        /// <summary>
        /// Expects this controller's InitialData; any other BaseInitialData subtype makes the cast
        /// null, and the coroutine then fails when it reads deckId.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            StartCoroutine(InitialSequence(initialData));
        }

        private IEnumerator InitialSequence(InitialData initialData)
        {
            // Cleared first so that the wait below ends only on the result of this fetch.
            deckDetailModelList = null;

            StartCoroutine(AriesSingleton<DeckDetailModelRepository>.Instance.GetDeckDetailModelList(initialData.deckId, res => { deckDetailModelList = res; }));

            // Waits for the list, which is empty for a deck with no cards; a fetch that never calls
            // back leaves this coroutine waiting forever and nothing is drawn.
            yield return new WaitWhile(() =>
            {
                return deckDetailModelList == null;
            });
            Debug.Log(deckDetailModelList.Count);

            UpdateSkillPartsList(deckDetailModelList, SkillCategory.Front);
        }

        public void OnSelect(SkillCategory skillCategory)
        {
            // Entries are destroyed and the tracking list is cleared before the null check, so a
            // selection made during loading still empties the view.
            foreach (var skillParts in skillPartsList)
            {
                Destroy(skillParts);
            }

            skillPartsList.Clear();

            // Uses the list loaded in InitialSequence; a selection made before loading finishes
            // builds nothing.
            if (deckDetailModelList == null)
            {
                return;
            }
            UpdateSkillPartsList(deckDetailModelList, skillCategory);
        }

        private void UpdateSkillPartsList(List<DeckDetailModel> deckDetailModelList, SkillCategory skillCategory)
        {
            foreach (var deckDetailModel in deckDetailModelList)
            {
                var cardDataModel = AriesSingleton<CardDataModelRepository>.Instance.GetByCardDataId(deckDetailModel.deckDetailDataRecord.cardDataId);
                var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(cardDataModel.cardDataRecord.cardMstId);

                // Stays null for a category the switch does not handle, and that null is passed on
                // to SkillParts.Initialize.
                SkillMstModel skillMstModel = null;

                switch(skillCategory)
                {
                    case SkillCategory.Front:
                        skillMstModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMstModel.cardMstRecord.frontSkillMstId);
                        break;
                    case SkillCategory.Auto:
                        skillMstModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMstModel.cardMstRecord.autoSkillMstId);
                        break;
                    case SkillCategory.Quest:
                        skillMstModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMstModel.cardMstRecord.questSkillMstId);
                        break;
                }

                var skillPart = Instantiate(skillPartsPrefab);
                // Passing false keeps the prefab's local position and scale relative to the
                // content object instead of preserving its world position.
                skillPart.transform.SetParent(skillListContent.transform, false);

                var skillPartsComponent = skillPart.GetComponent<SkillParts>();
                skillPartsComponent.Initialize(cardDataModel, cardMstModel, skillMstModel);

                skillPartsList.Add(skillPart);
            }
        }

        public class InitialData : BaseInitialData
        {
            public int index;
            public int deckId;
            public InitialData(int index, int deckId)
            {
                this.index = index;
                this.deckId = deckId;
            }
        }
    }
}
