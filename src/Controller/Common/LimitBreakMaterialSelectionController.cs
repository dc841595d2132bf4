/*
 * Keeps a serialized list of chosen material card ids and shows its size against a maximum of 20
 * in the footer. Start enables the merge button and shows the starting count. Each select or
 * unselect event then edits the list and at once refreshes the same footer text, so the shown
 * count follows the list size.
 */
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.CardMerge;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.Util;
using Alice.View.Card;
using Alice.View.CardMerge;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using UnityEngine.UI;

namespace Alice.Controller.Common
{
    public class LimitBreakMaterialSelectionController : BaseController, ICardMergeSelectMaterialEventHandler
    {
        public MaterialSelectionHeaderParts materialSelectionHeaderParts;
        public CardViewList materialCardGroupParts;
        public MaterialSelectionFooterParts materialSelectionFooterParts;

        [SerializeField]
        private List<int> selectCardIdList = new List<int>();

        /// <summary>
        /// Passed to the footer as the upper number. For example, after three selections the footer
        /// receives 3 and 20.
        /// </summary>
        private int materiailCountMaxValue = 20;

        // Use this for initialization
        private void Start()
        {
            materialSelectionFooterParts.SetCardMergeButton(true);
            materialSelectionFooterParts.SetMaterialCountValueText(selectCardIdList.Count, materiailCountMaxValue);
        }

        public void OnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            selectCardIdList.Add(cardDataId);
            // The count includes duplicates, so selecting one id twice raises the shown count by
            // two.
            materialSelectionFooterParts.SetMaterialCountValueText(selectCardIdList.Count, materiailCountMaxValue);
        }

        public void OnUnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            selectCardIdList.Remove(cardDataId);
            materialSelectionFooterParts.SetMaterialCountValueText(selectCardIdList.Count, materiailCountMaxValue);
        }
    }
}
