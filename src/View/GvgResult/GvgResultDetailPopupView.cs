/*
 * A popup with four ranking pages, named in its doc comment, of which SetTypeRankPage makes one
 * visible. That call also swaps each page's enable/disable button pair. On Start, Initialize
 * selects page 1, instantiates five top-ranking row prefabs under each page's container, and
 * appends them to that page's list. It then writes a player name and fixed rank/value pairs into
 * the four rows that show the player's own standing. Initialize is public and never clears the
 * lists or containers, so each further call adds five more rows per page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.GvgResult
{
    public class GvgResultDetailPopupView : PopupView
    {
        /// <summary>
        /// For each page, the Disable object is active while that page is selected and the Enable
        /// object while it is not.
        /// </summary>
        [SerializeField] private GameObject yellDisableButton      = null;
        [SerializeField] private GameObject yellEnableButton       = null;
        [SerializeField] private GameObject reviveDisableButton    = null;
        [SerializeField] private GameObject reviveEnableButton     = null;
        [SerializeField] private GameObject supportDisableButton   = null;
        [SerializeField] private GameObject supportEnableButton    = null;
        [SerializeField] private GameObject comboDisableButton     = null;
        [SerializeField] private GameObject comboEnableButton      = null;
        
        /// <summary>
        /// Page containers, of which SetTypeRankPage with a value from 0 to 3 leaves exactly one
        /// active.
        /// </summary>
        [SerializeField] private GameObject rankingYellParts       = null;
        [SerializeField] private GameObject rankingReviveParts     = null;
        [SerializeField] private GameObject rankingSupportParts    = null;
        [SerializeField] private GameObject rankingComboParts      = null;

        /// <summary>
        /// Each "Instance" object is the parent that new rows attach to, and each
        /// "topRanking...Parts" object is the prefab copied into it.
        /// </summary>
        [SerializeField] private GameObject rankingYellInstance    = null;
        [SerializeField] private GameObject topRankingYellParts    = null;
        [SerializeField] private GameObject rankingReviveInstance  = null;
        [SerializeField] private GameObject topRankingReviveParts  = null;
        [SerializeField] private GameObject rankingSupportInstance = null;
        [SerializeField] private GameObject topRankingSupportParts = null;
        [SerializeField] private GameObject rankingComboInstance   = null;
        [SerializeField] private GameObject topRankingComboParts   = null;

        /// <summary>
        /// Rank, name and value texts for the player's own row, one set per page.
        /// </summary>
        [SerializeField] private Text myRankYellText      = null;
        [SerializeField] private Text myRankYellNameText  = null;
        [SerializeField] private Text myRankYellValueText = null;

        [SerializeField] private Text myRankReviveText      = null;
        [SerializeField] private Text myRankReviveNameText  = null;
        [SerializeField] private Text myRankReviveValueText = null;

        [SerializeField] private Text myRankSupportText      = null;
        [SerializeField] private Text myRankSupportNameText  = null;
        [SerializeField] private Text myRankSupportValueText = null;

        [SerializeField] private Text myRankComboText      = null;
        [SerializeField] private Text myRankComboNameText  = null;
        [SerializeField] private Text myRankComboValueText = null;

        /// <summary>
        /// Rows created so far, per page. Being serialized, any entries set in the inspector stay,
        /// and new rows are appended after them.
        /// </summary>
        [SerializeField] private List<GameObject> topRankingYellList      = new List<GameObject>();
        [SerializeField] private List<GameObject> topRankingReviveList    = new List<GameObject>();
        [SerializeField] private List<GameObject> topRankingSupportList   = new List<GameObject>();
        [SerializeField] private List<GameObject> topRankingComboList     = new List<GameObject>();


        /// <summary>
        /// Runs Initialize once, the first time this component is enabled.
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            // Page 1 is the second page in the doc comment's 0–3 order.
            SetTypeRankPage(1);
            SetRankingYellList(5);
            SetRankingReviveList(5);
            SetRankingSupportList(5);
            SetRankingComboList(5);

            // The one name is copied to all four own-rows.
            SetPlayerNameText("我方");
            // Rank 1 and value 999999 both pass the setters' "greater than zero" checks, so all
            // four own-rows get written.
            SetMyYellValue(1, 999999);
            SetMyReviveValue(1, 999999);
            SetMySupportValue(1, 999999);
            SetMyComboValue(1, 999999);
        }

        ///<summary>
        ///表示するRankingの種別を変更する
        ///<param pageType>0 : 起怒値, 1 : 復活値, 2 : 支援値, 3 : 連段数</param>
        ///</summary>
        public void SetTypeRankPage(int pageType)
        {
            //yellボタン
            yellDisableButton.SetActive(pageType == 0);
            // A pageType outside 0–3, such as 4, hides every Disable button and every page and
            // shows every Enable button, so no page is visible.
            yellEnableButton.SetActive(pageType != 0);
            rankingYellParts.SetActive(pageType == 0);

            //reviveボタン
            reviveDisableButton.SetActive(pageType == 1);
            reviveEnableButton.SetActive(pageType != 1);
            rankingReviveParts.SetActive(pageType == 1);

            //supportボタン
            supportDisableButton.SetActive(pageType == 2);
            supportEnableButton.SetActive(pageType != 2);
            rankingSupportParts.SetActive(pageType == 2);

            //comboボタン
            comboDisableButton.SetActive(pageType == 3);
            comboEnableButton.SetActive(pageType != 3);
            rankingComboParts.SetActive(pageType == 3);
        }

        //TopRankingParts生成
        private void SetRankingYellList(int yellRankingListValue)
        {
            // A count of zero or less creates nothing. Each new row is added here without any data
            // passed to it.
            for (var i = 0; i < yellRankingListValue; i++)
            {
                GameObject rankingParts = GameObject.Instantiate(topRankingYellParts);
                // Passing false keeps the prefab's local layout under the container.
                rankingParts.transform.SetParent(rankingYellInstance.transform, false);
                topRankingYellList.Add(rankingParts);
            }

        }

        private void SetRankingReviveList(int reviveRankingListValue)
        {
            for (var i = 0; i < reviveRankingListValue; i++)
            {
                GameObject rankingParts = GameObject.Instantiate(topRankingReviveParts);
                rankingParts.transform.SetParent(rankingReviveInstance.transform, false);
                topRankingReviveList.Add(rankingParts);
            }
        }

        private void SetRankingSupportList(int supportRankingListValue)
        {
            for (var i = 0; i < supportRankingListValue; i++)
            {
                GameObject rankingParts = GameObject.Instantiate(topRankingSupportParts);
                rankingParts.transform.SetParent(rankingSupportInstance.transform, false);
                topRankingSupportList.Add(rankingParts);
            }
        }

        private void SetRankingComboList(int comboRankingListValue)
        {
            for (var i = 0; i < comboRankingListValue; i++)
            {
                GameObject rankingParts = GameObject.Instantiate(topRankingComboParts);
                rankingParts.transform.SetParent(rankingComboInstance.transform, false);
                topRankingComboList.Add(rankingParts);
            }
        }

        ///<summary>
        ///プレイヤー名を反映
        ///</summary>
        private void SetPlayerNameText(string myPlayerValueString)
        {
            // Null or empty input logs an error and leaves all four name texts as they were.
            if (string.IsNullOrEmpty(myPlayerValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myRankYellNameText.text = myPlayerValueString;
            myRankReviveNameText.text = myPlayerValueString;
            myRankSupportNameText.text = myPlayerValueString;
            myRankComboNameText.text = myPlayerValueString;
        }

        ///<summary>
        ///自身の起怒値に関してを反映
        ///</summary>
        private void SetMyYellValue(int rankingValue, int obtainValue)
        {
            // Both checks run before any write, so a failure updates neither text. For example,
            // (1, 0) fails the second check and the rank text stays unchanged.
            if (rankingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myRankYellText.text = rankingValue.ToString();
            // Plain ToString adds no digit grouping, so 999999 shows as "999999".
            myRankYellValueText.text = obtainValue.ToString();
        }

        ///<summary>
        ///自身の復活値に関してを反映
        ///</summary>
        private void SetMyReviveValue(int rankingValue, int obtainValue)
        {
            // Same rule as the other own-row setters: a rank or value of zero or less logs an
            // error and writes nothing.
            if (rankingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myRankReviveText.text = rankingValue.ToString();
            myRankReviveValueText.text = obtainValue.ToString();
        }

        ///<summary>
        ///自身の支援値に関してを反映
        ///</summary>
        private void SetMySupportValue(int rankingValue, int obtainValue)
        {
            // Same rule: both values must be above zero, or neither support text changes.
            if (rankingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myRankSupportText.text = rankingValue.ToString();
            myRankSupportValueText.text = obtainValue.ToString();
        }

        ///<summary>
        ///自身の連段数に関してを反映
        ///</summary>
        private void SetMyComboValue(int rankingValue, int obtainValue)
        {
            // Same rule: both values must be above zero, or neither combo text changes.
            if (rankingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (obtainValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            myRankComboText.text = rankingValue.ToString();
            myRankComboValueText.text = obtainValue.ToString();
        }

    }

}
