/*
 * Popup that lists GvG rewards in sections. Show takes an InitData holding the reward models and
 * calls SetUI before DoShow. SetUI splits the list by RewardType and Result into eight section
 * lists plus a combo list, and activates only the sections whose list is non-empty. It then
 * rebuilds each active section: the heading comes from the first model's Comment, old items are
 * destroyed and one reward item is instantiated per model. Combo rewards are grouped again by
 * Result, with one block instance per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.GvgReward;
using Alice.View.Common;
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgResult
{
    public class GvgResultRewardListPopUpParts : PopupView
    {
        /// <summary>
        /// Payload that Show expects. The constructor stores the caller's list reference, and SetUI
        /// reads it once.
        /// </summary>
        public class InitData
        {
            public List<GvgRewardModel> gvgRewardModelList;

            public InitData(List<GvgRewardModel> gvgRewardModelList)
            {
                this.gvgRewardModelList = gvgRewardModelList;
            }
        }

        /// <summary>
        /// Prefab for a single reward item, instantiated into every section except the combo one.
        /// </summary>
        [SerializeField]
        private GameObject                  gvgRewardParts;
        
        /// <summary>
        /// Each section uses three references: the GameObject switched on or off, the Transform
        /// that receives reward items, and the heading Text. The heading Text may be left
        /// unassigned, in which case only the heading update is skipped.
        /// </summary>
        [SerializeField]
        private GameObject                  winBonusParts;
        [SerializeField] 
        private Transform                   winBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         winBonusHeadingValueText;

        [SerializeField]
        private GameObject                  loseBonusParts;
        [SerializeField] 
        private Transform                   loseBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         loseBonusHeadingValueText;

        [SerializeField]
        private GameObject                  destructionBonusParts;
        [SerializeField] 
        private Transform                   destructionBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         destructionBonusHeadingValueText;

        [SerializeField]
        private GameObject                  participateBonusParts;
        [SerializeField] 
        private Transform                   participateBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         participateBonusHeadingValueText;

        [SerializeField]
        private GameObject                  eventWinBonusParts;
        [SerializeField] 
        private Transform                   eventWinBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         eventWinBonusHeadingValueText;

        [SerializeField]
        private GameObject                  eventLoseBonusParts;
        [SerializeField] 
        private Transform                   eventLoseBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         eventLoseBonusHeadingValueText;
        
        [SerializeField]
        private GameObject                  eventParticipationBonusParts;
        [SerializeField] 
        private Transform                   eventParticipationBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         eventParticipationBonusHeadingValueText;
        
        [SerializeField]
        private GameObject                  eventParticipationCountBonusParts;
        [SerializeField] 
        private Transform                   eventParticipationCountBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         eventParticipationCountBonusHeadingValueText;
        
        /// <summary>
        /// Prefab for one combo block, which must carry a ComboBonusRewardParts component. If it is
        /// left unassigned, the whole combo step is skipped.
        /// </summary>
        [SerializeField]
        private GameObject                  comboBonusParts;
        [SerializeField] 
        private Transform                   comboBonusPartsParent;
        [SerializeField]
        private UnityEngine.UI.Text         comboBonusHeadingValueText;
        
        /// <summary>
        /// Container that holds the combo blocks. It is emptied at the start of each combo step.
        /// </summary>
        [SerializeField] 
        private Transform                   comboBonusPartsParentContent;
        
        /// <summary>
        /// Set on each Show call; in this class it is read only inside Show.
        /// </summary>
        private InitData                    initData;
        
        
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns before DoShow, so the popup is not displayed at all.
            if (data == null)
            {
                return;
            }
            
            initData = data as InitData;
            
            SetUI(initData.gvgRewardModelList);
            // Content is built before DoShow, so the popup appears with its sections already
            // filled.
            DoShow(container ,action);
        }

        /// <summary>
        /// Re-filters the full list on every call, so section membership depends only on the list
        /// passed in.
        /// </summary>
        private void SetUI(List<GvgRewardModel> gvgRewardModelList)
        {
            // With RewardType 1, Result 1 goes to the win section and Result 2 to the lose
            // section, and other Result values of type 1 appear nowhere. For example, models with
            // (type, result) of (1,1), (1,2) and (2,0) give one win item, one lose item and one
            // destruction item.
            var winLeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 1 && x.Result == 1).ToList();
            var loseLeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 1 && x.Result == 2).ToList();
            // Types 2, 3, 4 and 7 are matched on RewardType alone, so any Result value is accepted
            // for them.
            var destructionLeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 2).ToList();
            var participation11LeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 3).ToList();
            // Type 5 splits by Result in the same way as type 1, feeding the event win and event
            // lose sections.
            var eventWinLeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 5 && x.Result == 1).ToList();
            var eventLoseLeaderRankingBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 5 && x.Result == 2).ToList();
            // Type 4 feeds the participation count section, and type 7 feeds the participation
            // section.
            var eventParticipationCountBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 4).ToList();
            var eventParticipationBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 7).ToList();
            // Combo rewards include every type 8 model, and a type 9 model only when
            // DateUtil.AreBothDatesValid returns true for its StartTime and EndTime. Type 6 and
            // any type not listed in these filters are shown nowhere.
            var eventComboBonusGvgRewardModelList = gvgRewardModelList.Where(x => x.RewardType == 8 ||
                                                                                               (x.RewardType == 9 &&
                                                                                                RenvaNix.Util.DateUtil.AreBothDatesValid(x.StartTime, x.EndTime))).ToList();
            // ToList returns an empty list rather than null, so a section is visible exactly when
            // at least one model matched it. An empty input hides all eight sections.
            winBonusParts.SetActive(winLeaderRankingBonusGvgRewardModelList != null && winLeaderRankingBonusGvgRewardModelList.Count > 0);
            loseBonusParts.SetActive(loseLeaderRankingBonusGvgRewardModelList != null && loseLeaderRankingBonusGvgRewardModelList.Count > 0);
            destructionBonusParts.SetActive(destructionLeaderRankingBonusGvgRewardModelList != null && destructionLeaderRankingBonusGvgRewardModelList.Count > 0);
            participateBonusParts.SetActive(participation11LeaderRankingBonusGvgRewardModelList != null && participation11LeaderRankingBonusGvgRewardModelList.Count > 0);
            eventWinBonusParts.SetActive(eventWinLeaderRankingBonusGvgRewardModelList != null && eventWinLeaderRankingBonusGvgRewardModelList.Count > 0);
            eventLoseBonusParts.SetActive(eventLoseLeaderRankingBonusGvgRewardModelList != null && eventLoseLeaderRankingBonusGvgRewardModelList.Count > 0);
            eventParticipationBonusParts.SetActive(eventParticipationBonusGvgRewardModelList != null && eventParticipationBonusGvgRewardModelList.Count > 0);
            eventParticipationCountBonusParts.SetActive(eventParticipationCountBonusGvgRewardModelList != null && eventParticipationCountBonusGvgRewardModelList.Count > 0);
            
            
            // The combo step does not depend on any active flag. An empty combo list leaves the
            // container cleared and without blocks.
            if (comboBonusParts != null)
            {
                // Old children of comboBonusPartsParentContent are removed, and new blocks are added
                // under comboBonusPartsParentContent.
                foreach (Transform child in comboBonusPartsParentContent)
                {
                    // Destroy takes effect after the current update, so removing children while
                    // iterating the Transform does not disturb the enumeration.
                    Destroy(child.gameObject);
                }

                // GroupBy yields groups in the order their Result first appears and keeps model
                // order inside each group. For example, Results 3, 1, 3 give a block for 3 with
                // two models, then a block for 1. Each block's heading is its first model's
                // Comment.
                eventComboBonusGvgRewardModelList.GroupBy(model => model.Result).ForEach(group =>
                {
                    var comboRewardParts = UnityEngine.Object.Instantiate(comboBonusParts);
                    comboRewardParts.GetComponent<ComboBonusRewardParts>().SetUI(group.First().Comment, group.ToList());
                    comboRewardParts.transform.SetParent(comboBonusPartsParentContent, false);
                    // The block is activated explicitly, so the prefab itself may be stored
                    // inactive.
                    comboRewardParts.SetActive(true);
                });
            }

            // activeSelf reflects the SetActive call above, so this block runs only when the win
            // list is non-empty, which keeps index 0 in range.
            if (winBonusParts.activeSelf)
            {
                if (winBonusHeadingValueText != null)
                {
                    // Only the first model's Comment is displayed, and Comments on later models in
                    // the section are ignored.
                    winBonusHeadingValueText.text = winLeaderRankingBonusGvgRewardModelList[0].Comment;
                }
                // Items from an earlier SetUI call are cleared before new ones are added. A hidden
                // section is not cleared, so its old items remain under the inactive object.
                foreach (Transform child in winBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                // One item per model, in list order. Passing false keeps the prefab's local
                // transform under the section parent.
                foreach (var model in winLeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(winBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
            
            // The lose section repeats the win steps with the type 1, Result 2 list; its
            // activeSelf check again protects the index 0 read.
            if (loseBonusParts.activeSelf)
            {
                if (loseBonusHeadingValueText != null)
                {
                    loseBonusHeadingValueText.text = loseLeaderRankingBonusGvgRewardModelList[0].Comment;
                }
                foreach (Transform child in loseBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                foreach (var model in loseLeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(loseBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
            
            // The destruction section takes every type 2 model whatever its Result and follows the
            // same heading, clear and fill steps.
            if (destructionBonusParts.activeSelf)
            {
                if (destructionBonusHeadingValueText != null)
                {
                    destructionBonusHeadingValueText.text = destructionLeaderRankingBonusGvgRewardModelList[0].Comment;
                }
                foreach (Transform child in destructionBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                    
                foreach (var model in destructionLeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(destructionBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
            
            // The participation section takes the type 3 list. Its parent is emptied before
            // refilling, as in the other sections.
            if (participateBonusParts.activeSelf)
            {
                if (participateBonusHeadingValueText != null)
                {
                    participateBonusHeadingValueText.text = participation11LeaderRankingBonusGvgRewardModelList[0].Comment;   
                }
                
                foreach (Transform child in participateBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
            
                foreach (var model in participation11LeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(participateBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
            
            // The event win section takes type 5 with Result 1, mirroring the regular win section.
            if (eventWinBonusParts.activeSelf)
            {
                if (eventWinBonusHeadingValueText != null)
                {
                    eventWinBonusHeadingValueText.text = eventWinLeaderRankingBonusGvgRewardModelList[0].Comment;
                }
                foreach (Transform child in eventWinBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                foreach (var model in eventWinLeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(eventWinBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }

            // The event lose section takes type 5 with Result 2, mirroring the regular lose
            // section.
            if (eventLoseBonusParts.activeSelf)
            {
                if (eventLoseBonusHeadingValueText != null)
                {
                    eventLoseBonusHeadingValueText.text = eventLoseLeaderRankingBonusGvgRewardModelList[0].Comment;
                }
                foreach (Transform child in eventLoseBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                foreach (var model in eventLoseLeaderRankingBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(eventLoseBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }

            // The count section is filled before the participation section, although its
            // visibility was set after it. The order has no effect because each section has its
            // own parent.
            if (eventParticipationCountBonusParts.activeSelf)
            {
                if (eventParticipationCountBonusHeadingValueText != null)
                {
                    eventParticipationCountBonusHeadingValueText.text = eventParticipationCountBonusGvgRewardModelList[0].Comment;   
                }
                
                foreach (Transform child in eventParticipationCountBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
            
                foreach (var model in eventParticipationCountBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(eventParticipationCountBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
            
            // The last section takes the type 7 list and uses the same guarded heading, clear and
            // fill steps as the others.
            if (eventParticipationBonusParts.activeSelf)
            {
                if (eventParticipationBonusHeadingValueText != null)
                {
                    eventParticipationBonusHeadingValueText.text = eventParticipationBonusGvgRewardModelList[0].Comment;
                }
                foreach (Transform child in eventParticipationBonusPartsParent)
                {
                    Destroy(child.gameObject);
                }
                foreach (var model in eventParticipationBonusGvgRewardModelList)
                {
                    var  gvgReward = UnityEngine.Object.Instantiate(gvgRewardParts);
                    gvgReward.transform.SetParent(eventParticipationBonusPartsParent, false);
                    gvgReward.GetComponent<GvgRewardParts>().SetUI(model);
                }
            }
        }
    }   
}
