/*
 * Battle-log popup whose Initialize, run from Start, writes a fixed filter label, adds five log
 * rows under the container and sets the pager text to 1 of 999. Each call to Initialize adds five
 * more rows to the container and to battleLogList, because nothing clears them first. The pager
 * setter rejects page or total values below 1 and logs an error.
 */
using Alice.View.Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgBattleLogPopupView : PopupView
    {
        [SerializeField] Text refineSortText;

        [SerializeField] GameObject setBattleLogInstance;

        [SerializeField] GameObject battleLogParts;

        [SerializeField] Text pagerValueText;

        /// <summary>
        /// Holds the rows created at runtime; since it is serialized, it can also begin with
        /// entries set in the inspector.
        /// </summary>
        [SerializeField] List<GameObject> battleLogList = new List<GameObject>();

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetRefineSortText("我方");
            SetBattleLogList(5);
            SetPagerValueText(1, 999);
        }

        void SetBattleLogList(int battleLogListValue)
        {
            for (var i = 0; i < battleLogListValue; ++i)
            {
                var battleLogPartsValue = Instantiate(battleLogParts);
                // Passing false keeps the prefab's local position, rotation and scale under the
                // container, rather than keeping its world placement.
                battleLogPartsValue.transform.SetParent(setBattleLogInstance.transform, false);
                battleLogList.Add(battleLogPartsValue);
            }
        }

        void SetRefineSortText(string refineSortValueString)
        {
            if (string.IsNullOrEmpty(refineSortValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            refineSortText.text = refineSortValueString;
        }

        void SetPagerValueText(int currentPageValue, int totalPageValue)
        {
            if (currentPageValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (totalPageValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            pagerValueText.text = currentPageValue.ToString() + "/" + totalPageValue.ToString();
        }
    }
}
