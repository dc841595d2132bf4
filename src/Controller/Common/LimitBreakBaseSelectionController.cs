/*
 * Mirrors select and unselect events from the card merge material handler into a serialized list
 * of card data ids. Each event only edits the list: no count, limit or view is updated here.
 */
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Card;
using Alice.EventHandler.CardMerge;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.Util;
using Alice.View.Card;
using Alice.View.CardMerge;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using UnityEngine.UI;

namespace Alice.Controller.Common
{
    public class LimitBreakBaseSelectionController : BaseController, ICardMergeSelectMaterialEventHandler
    {
        public MaterialSelectionHeaderParts materialSelectionHeaderParts;
        public CardViewList materialCardGroupParts;

        [SerializeField]
        private List<int> selectCardIdList = new List<int>();

        // Use this for initialization
        private void Start()
        {
        }

        public void OnSelect(int cardDataId)
        {
            // Negative ids are logged and ignored, so only zero and positive ids are ever stored.
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            // No duplicate check is made, so selecting the same id twice leaves two entries.
            selectCardIdList.Add(cardDataId);
        }

        public void OnUnSelect(int cardDataId)
        {
            if (cardDataId < 0)
            {
                Debug.LogError("装備idが存在いない");
                return;
            }

            // Remove drops only the first matching entry and leaves the list unchanged when the id
            // is absent.
            selectCardIdList.Remove(cardDataId);
        }
    }
}
