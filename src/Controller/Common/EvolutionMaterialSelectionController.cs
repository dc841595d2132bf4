/*
 * Tracks the material cards chosen for an evolution and keeps the footer's count display in step
 * with them. Start turns on the merge button and shows the starting count against a cap of 20.
 * Each select or unselect event then adds or removes the id and redraws the count. Negative ids
 * are logged and ignored without touching the list or the display.
 */
using UnityEngine;
using System.Collections.Generic;
using Alice.View.CardMerge;
using Alice.View.Card;
using Alice.EventHandler.CardMerge;
using Alice.Manager.Bgm;
using System.Linq;
using Alice.Config;

using Alice.Model.Mst;
using Alice.View.Common;
using Aries.Common;
using Alice.Model.Card;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.View.Header;

namespace Alice.Controller.Common {
    public class EvolutionMaterialSelectionController : BaseController,
        ICardMergeSelectMaterialEventHandler
    {
        public MaterialSelectionHeaderParts materialSelectionHeaderParts;
        public CardViewList materialCardGroupParts;
        public MaterialSelectionFooterParts materialSelectionFooterParts;

        [SerializeField]
        List<int> selectCardIdList = new List<int>();

        /// <summary>
        /// Passed to the footer only as the maximum beside the count; OnSelect does not stop adding
        /// ids once the list reaches it.
        /// </summary>
        int materiailCountMaxValue = 20;
        void Start()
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
            materialSelectionFooterParts.SetMaterialCountValueText(selectCardIdList.Count, materiailCountMaxValue);
        }
        public void OnUnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            // Remove drops only the first matching id, and an id not in the list leaves it
            // unchanged; the count is redrawn either way.
            selectCardIdList.Remove(cardDataId);
            materialSelectionFooterParts.SetMaterialCountValueText(selectCardIdList.Count, materiailCountMaxValue);
        }
    }
}
