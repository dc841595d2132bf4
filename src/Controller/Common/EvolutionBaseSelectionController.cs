/*
 * Keeps the list of chosen card data ids in step with select and unselect events: a select adds
 * the id and an unselect removes it. Negative ids are logged as errors and ignored. Start does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Alice.View.CardMerge;
using Alice.View.Card;
using Alice.EventHandler.CardMerge;
using Alice.Manager.Bgm;
using Alice.Config;

using Alice.Model.Mst;
using Alice.View.Common;
using Aries.Common;
using Alice.Model.Card;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.View.Header;

namespace Alice.Controller.Common {
    public class EvolutionBaseSelectionController : BaseController,
        ICardMergeSelectMaterialEventHandler
    {
        public MaterialSelectionHeaderParts materialSelectionHeaderParts;
        public CardViewList materialCardGroupParts;
        [SerializeField]
        List<int> selectCardIdList = new List<int>();

        void Start()
        {
        }
        public void OnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            // Ids are not checked for duplicates, so selecting the same id twice stores it twice,
            // and OnUnSelect's List.Remove drops only the first match.
            selectCardIdList.Add(cardDataId);
        }
        public void OnUnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            selectCardIdList.Remove(cardDataId);
        }
    }
}
