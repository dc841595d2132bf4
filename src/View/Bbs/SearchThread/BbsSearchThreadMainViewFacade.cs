/*
 * Runs the thread-search screen as a singleton: the title input field, the paging buttons, and an
 * EnhancedScroller of matching threads. Setup makes this the scroller delegate, disables the
 * search button and shows "0 / 0". Reload stores the search word and the index range and reloads
 * the scroller. For each cell, GetCellView queries the repository by that word, sorts the results
 * newest first, and takes one by position.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using EnhancedUI;
using Alice.View.Bbs.Common;
using Aries.Common;
using Alice.Model.Bbs;
using Alice.EventHandler.Bbs;
using Alice.Controller.Common;

namespace Alice.View.Bbs.SearchThread
{
    public class BbsSearchThreadMainViewFacade : SingletonMonoBehaviour<BbsSearchThreadMainViewFacade>, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
    {
        [SerializeField] private InputField threadTitleInputField;

        [SerializeField] private Text pageCountText;

        [SerializeField] private GameObject searchOnButton;
        
        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScroller scroller;

        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellPrefab;

        [SerializeField] private BbsPagingButton[] prevPageButtons;
        
        [SerializeField] private BbsPagingButton[] nextPageButtons;
        
        private int min;
        
        private int max;
        
        private string searchWord;

        public void Setup()
        {      
            scroller.Delegate = this;
            SetSearchButtonActive(false);
            SetPageText(0,0);
        }

        public void Clear()
        {
            scroller.ClearAll();
        }

        public void Reload(string word, int min, int max)
        {
            this.min = min;
            this.max = max;
            searchWord = word;
            scroller.ReloadData (); 
        }

        /// <summary>
        /// The parameter order is max, then current. For example, max 5 and current 5 shows the
        /// previous buttons, hides the next buttons and writes "5 / 5"; Setup's 0, 0 hides both
        /// sets.
        /// </summary>
        public void SetPageText(int max, int current)
        {
            var showPrevButtons = current > 1;
            prevPageButtons.ForEach(button =>
            {
                button.gameObject.SetActive(showPrevButtons);
                button.enabled = showPrevButtons;
            });

            var showNextButtons = current < max;
            nextPageButtons.ForEach(button =>
            {
                button.gameObject.SetActive(showNextButtons);
                button.enabled = showNextButtons;
            });
            
            pageCountText.text = string.Format("{0} / {1}", current, max);
        }
        

        public void OnTitleInputChanged()
        {
            // Removes newline sequences so the title stays on one line. The search button is
            // enabled only while some text remains.
            threadTitleInputField.text = threadTitleInputField.text.Replace(System.Environment.NewLine, string.Empty);
            var isActive = threadTitleInputField.text.Count() > 0;
            SetSearchButtonActive(isActive);
        }

        private void SetSearchButtonActive(bool isActive)
        {
            searchOnButton.GetComponent<Button>().interactable = isActive;
        }


        public void OnTitleInputEnded()
        {
            // Trims the text when editing ends, and the placeholder shows only if nothing is left.
            threadTitleInputField.text = threadTitleInputField.text.Trim();
            var isActive = threadTitleInputField.text.Count() <= 0;
            (threadTitleInputField.placeholder as Text).enabled = isActive;
        }

        public string GetSearchThreadTitle()
        {
            return threadTitleInputField.text;
        }

        public void OnTitleInputSelected()
        {
            threadTitleInputField.selectionAnchorPosition = threadTitleInputField.selectionFocusPosition = 0;
            // With the anchor at 0, MoveTextEnd(true) extends the selection to the end, selecting
            // the whole text.
            threadTitleInputField.MoveTextEnd(true);
            // Looks for the child whose name ends in "Caret"; the null check covers the case where
            // no caret child exists yet.
            var text = threadTitleInputField.transform.Cast<Transform>().FirstOrDefault(child => child.name.EndsWith("Caret"));
            if (text != null)
            {
                var textRansform = text.GetComponent<RectTransform>();
                textRansform.anchoredPosition = new Vector2(textRansform.anchoredPosition.x, -7f);
            }
        }

        #region EnhancedScrollerDelegate Implements

        public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
        {
            // max is exclusive: min 0 and max 10 give 10 cells.
            return max - min;
        }

        public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
        {
            // Every cell has the same size, taken from the prefab's LayoutElement minHeight.
            return cellPrefab.GetComponent<LayoutElement>().minHeight;
        }

        public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The position in the sorted results: with min 10, cell 3 takes index 13, the 14th
            // newest match. ElementAt throws if there are fewer matches.
            var number = min + cellIndex;
            var repository = AriesSingleton<BbsThreadRepository>.Instance;
            var model = repository.FindByTitle(searchWord).OrderByDescending(tmpModel => tmpModel.UpdatedTime).ElementAt(number);
            var cell = scroller.GetCellView(cellPrefab) as BbsThreadListItemView;
            // Cells are recycled, so Reset clears the previous thread's state before Setup.
            cell.Reset();
            cell.Setup(model);
            
            return cell;
        }
        
        #endregion EnhancedScrollerDelegate Implements

        public BbsThreadListItemView GetListItemByThreadId(int id)
        {
            // Searches every active list item in the scene, not only the scroller's cells, and
            // returns null when none matches.
            return FindObjectsOfType<BbsThreadListItemView>().FirstOrDefault(view => view != null && view.Id == id);
        }
    }
}
