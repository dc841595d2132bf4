/*
 * Drives a recycled scrolling list of quest join stages under a tab header. InitializeView
 * registers this object as the scroller's delegate and stores the model's stage list. The scroller
 * then reads that list through GetNumberOfCells, GetCellViewSize and GetCellView to build rows, so
 * InitializeView has to run before the scroller asks for cells. SetQuestUnitTopView switches the
 * tab highlight and the medal description, and moves and resizes the scroller for the chosen tab.
 * The other setters show or hide the empty-list text and the bell icons directly.
 */
using System;
using System.Collections.Generic;
using Alice.Model.QuestOutBattle;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;
using Alice.Config;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitTopView : MonoBehaviour,IEnhancedScrollerDelegate
    {
        [SerializeField] private EnhancedScrollerCellView unitQuestPartsList;
        [SerializeField] private QuestUnitTabMenuParts questUnitTabMenuParts;
        [SerializeField] private GameObject unitQuestFriendMedalDescription;
        [SerializeField] private Text unitQuestFriendMedalDescriptionText;
        [SerializeField] private GameObject unitQuestNothingText;
        [SerializeField] private GameObject guildMemberBellIcon;
        [SerializeField] private QuestUnitParts questUnitParts;
        [SerializeField] private GameObject friendBellIcon;
        [SerializeField] private EnhancedScroller scroller;
        [SerializeField] private QuestUnitReloadButton questUnitReloadButton;
        
        /// <summary>
        /// Starts empty so the delegate methods report zero rows if the scroller asks before
        /// InitializeView. InitializeView replaces it with the model's list reference, not a copy
        /// of the list.
        /// </summary>
        private List<QuestJoinStageModel> questJoinStageModelList = new List<QuestJoinStageModel>();

        public void InitializeView(QuestUnitTopModel questUnitTopModel)
        {
            scroller.Delegate = this;
            questJoinStageModelList = questUnitTopModel.QuestJoinStageModelList;
            questUnitTabMenuParts.OnSetQuestUnitTabMenuViewType((int)questUnitTopModel.Tab);
            questUnitTabMenuParts.SetBellIcon(questUnitTopModel);
            if (questUnitTopModel.ExistsStage)
            {
                unitQuestNothingText.SetActive(false);
            }
            else
            {
                // When no stage exists, the model supplies the message shown in place of the list,
                // and the text is set before the object is activated.
                unitQuestNothingText.GetComponent<Text>().text = questUnitTopModel.NotListJoinText;
                unitQuestNothingText.SetActive(true);
            }
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return questJoinStageModelList.Count;
        }

        /// <summary>
        /// Every row gets the height measured on the template cell, so all rows are the same size
        /// whatever dataIndex is.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return questUnitParts.CheckObjectHeight();
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Asks the scroller for a recycled or new instance of the template cell and fills it
            // with the stage at dataIndex. dataIndex has to be below the count returned by
            // GetNumberOfCells.
            QuestUnitParts cellView = scroller.GetCellView(questUnitParts) as QuestUnitParts;
            cellView.SetQuestUnitView(questJoinStageModelList[dataIndex]);
            return cellView;
        }

        public void SetQuestUnitTopView(QuestUnitTopModel.TabType viewType)
        {
            questUnitTabMenuParts.OnSetQuestUnitTabMenuViewType((int)viewType);
            
            // Friend and GuildMember share one scroller position and size and show the medal
            // description, each with its own text. Every other tab hides the description and gives
            // the scroller a different offset and size.
            switch (viewType)
            {
                case QuestUnitTopModel.TabType.Friend:
                    unitQuestFriendMedalDescription.SetActive(true);
                    unitQuestFriendMedalDescriptionText.text =
                        QuestOutBattleDefine.friendMedalDescriptionAsFriendText;
                    scroller.GetComponent<RectTransform>().localPosition = new Vector3(0f, -32.4f, 0f);
                    scroller.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, -554.2f, 0f);
                    break;
                case QuestUnitTopModel.TabType.GuildMember:
                    unitQuestFriendMedalDescription.SetActive(true);
                    unitQuestFriendMedalDescriptionText.text =
                        QuestOutBattleDefine.friendMedalDescriptionAsGuildMemberText;
                    scroller.GetComponent<RectTransform>().localPosition = new Vector3(0f, -32.4f, 0f);
                    scroller.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, -554.2f, 0f);
                    break;
                default:
                    unitQuestFriendMedalDescription.SetActive(false);
                    scroller.GetComponent<RectTransform>().localPosition = new Vector3(0f, -1.2f, 0f);
                    scroller.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, -491.8f, 0f);
                    break;
            }
        }

        public void SetUnitQuestNothingTextView(bool isNothing)
        {
            unitQuestNothingText.SetActive(isNothing);
        }

        public void SetFriendBellIcontView(bool isFriend)
        {
            friendBellIcon.SetActive(isFriend);
        }

        public void SetGuildMemberBellIcontView(bool isGuildMember)
        {
            guildMemberBellIcon.SetActive(isGuildMember);
        }
    }
}
