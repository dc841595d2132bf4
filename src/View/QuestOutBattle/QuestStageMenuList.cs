/*
 * Drives the scrolling list of quest stage rows for one area. Initialize stores the stage models,
 * registers this object as the scroller's delegate and toggles the shared isStageInfo flag. Every
 * existing row and each newly created cell uses that flag to choose between its mission view and
 * its information view. After a one-frame wait, the content either moves to a saved offset or
 * scrolls so the next playable stage comes into view. AnchoredPosition reads the current offset so
 * that callers can pass it back later.
 */
using Alice.Model.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.ControllerExtension.QuestOutBattle;
using Alice.View.MyPage;
using EnhancedUI.EnhancedScroller;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Local;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageMenuList : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [SerializeField]
        private QuestStageMenuParts questStageMenuParts;

        [SerializeField]
        private EnhancedScrollerCellView questStageMenuPartsCellView;

        [SerializeField]
        private EnhancedScroller scroller;

        [SerializeField]
        private ScrollRect scrollRect;

        public float AnchoredPosition
        {
            get { return scrollRect.content.anchoredPosition.y; }
        }
        
        private List<QuestAliceStageModel> questAliceStageModelList = new List<QuestAliceStageModel>();

        /// <summary>
        /// Passed to each row as its mode: true shows the mission view and false shows the
        /// information view.
        /// </summary>
        private bool isStageInfo = true;

        public void Initialize(QuestStageMenuModel questStageMenuModel, float? anchoredPosition)
        {
            // Set to true only so that the toggle below flips it to false, which makes every row
            // start on the information view.
            isStageInfo = true;
            questAliceStageModelList = questStageMenuModel.QuestAliceStageModelList;
            scroller.Delegate = this;
            OnSetQuestStageMenuListView(anchoredPosition, true);
        }

        public void OnSetQuestStageMenuListView(bool isInitialize = false)
        {
            OnSetQuestStageMenuListView(null, isInitialize);
        }

        public void OnSetQuestStageMenuListView(float? anchoredPosition, bool isInitialize = false)
        {
            // Every call flips the mode, so two calls return the rows to their earlier view.
            isStageInfo = !isStageInfo;

            // Only rows that already exist under the scroller are updated here; rows created later
            // read isStageInfo in GetCellView.
            var list = scroller.GetComponentsInChildren<QuestStageMenuParts>().ToList();
            list.ForEach(x => x.SetQuestStageMenuView(isStageInfo));

            if (isInitialize)
            {
                StartCoroutine(SetScrollRectPosition(anchoredPosition));
            }
        }

        private System.Collections.IEnumerator SetScrollRectPosition(float? anchoredPosition)
        {
            // Waits one frame so the scroller has built its content before the position is set.
            yield return null;

            //過去に表示した位置を再現する場合
            if (anchoredPosition.HasValue)
            {
                scrollRect.content.anchoredPosition = Vector2.up * anchoredPosition.Value;
                yield break;
            }
            
            //次に挑戦出来るクエストにスクロール位置を合わせる
            var kvs = AriesSingleton<Kvs>.Instance.GetDataSync<LatestQuestStageMstIdValue>();
            var questStageMstIdList = questAliceStageModelList.Select(x => x.QuestStageMstModel.QuestStageMstId).ToList();
            int stagePos = 0;

            if (kvs != null && questStageMstIdList.Contains(kvs.questStageMstId))
            {
                // Aims two rows past the stored stage but never beyond the number of playable
                // stages. With the stored id at index 3 and 4 playable stages, 3 + 2 = 5 is cut
                // back to 4.
                stagePos = (questStageMstIdList.IndexOf(kvs.questStageMstId) + 2);

                if (stagePos > questAliceStageModelList.Count(x => x.CanPlayStage))
                {
                    stagePos = questAliceStageModelList.Count(x => x.CanPlayStage);
                }
            }
            else
            {
                stagePos = questAliceStageModelList.Count(x => x.CanPlayStage);
            }

            // Gives the height down to the end of row stagePos. With rows 200 high, spacing 10 and
            // top padding 20, stagePos 4 gives 4 * 210 + 20 + 10 = 870. In an 800-high viewport
            // the content then moves up by 70, while content that fits stays at 0.
            var playableStageHeight = stagePos * (questStageMenuParts.CheckObjectHeight() + scroller.spacing) + scroller.padding.top + scroller.spacing;
            float scrollHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;
            float pos = (playableStageHeight > scrollHeight) ? playableStageHeight - scrollHeight : 0;

            scrollRect.content.anchoredPosition = Vector2.up * pos;
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return questAliceStageModelList.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell uses the template row's preferred height, so all rows have the same size.
            return questStageMenuParts.CheckObjectHeight();
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var cellView = scroller.GetCellView(questStageMenuPartsCellView) as QuestStageMenuParts;

            cellView.Initialize(questAliceStageModelList[dataIndex], isStageInfo);

            return cellView;
        }
    }
}
