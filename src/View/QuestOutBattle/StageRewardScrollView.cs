/*
 * Feeds the stage stamp rewards into a recycled scroller, five rewards per row. Initialize stores
 * the model and registers this object as the delegate. The scroller then asks for the row count,
 * the fixed row height and each row, and the row parts fill themselves from the model by row
 * index.
 */
using System;
using Alice.Model.QuestOutBattle;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class StageRewardScrollView : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [SerializeField] private QuestStageRewardListParts stageRewardListParts;
        [SerializeField] private EnhancedScrollerCellView stageRewardPartsCellView;
        [SerializeField] private EnhancedScroller scroller;
        
        private QuestStageRewardModel questStageRewardModel;
        
        public void Initialize(QuestStageRewardModel questStageRewardModel)
        {
            this.questStageRewardModel = questStageRewardModel;
            scroller.Delegate = this;
        }
        
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            var cardRewardCount = questStageRewardModel.StampRewardModelList.Count;
                        
            // Rounds up so a partly filled last row is kept: 12 rewards give ceil(2.4) = 3 rows,
            // and 0 rewards give 0 rows.
            var allCardRewardCount = (int)Math.Ceiling(cardRewardCount / 5.0);
            return allCardRewardCount;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            var cellHeight = stageRewardListParts.CheckObjectHeight();
            return cellHeight;
        }
        
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var cellView = scroller.GetCellView(stageRewardPartsCellView) as QuestStageRewardListParts;
            cellView.InitializeForStageRoundRewardPopup(questStageRewardModel, dataIndex);
            return cellView;
        }
    }
}
